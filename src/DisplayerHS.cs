/*
 * On start, loads the saved like count and secret-triangle count and writes them into two text
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

    public class DisplayerHS : MonoBehaviour
    {
        public Text Likes;
        public Text Illuminatis;
        private int ezlikes;
        private int ezillus;

        private void Start()
        {
            ezlikes = Dalralia.DataManager.Prefs.EzPrefs.Load(ezlikes, "count_likes", false, 0);
            ezillus = Dalralia.DataManager.Prefs.EzPrefs.Load(ezillus, "illuminatis", false, 0);
            Likes.text = "You got " + ezlikes + "  likes in your playthrough";
            Illuminatis.text = ezillus + " secret triangle found";
        }
    }
