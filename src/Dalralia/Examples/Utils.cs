/*
 * Small example components that do not reference each other. Zone is a serializable bundle of
 * scene objects, a camera pose and show/hide events. SetMaterialColor pushes a color to a renderer
 * every frame. SetRotation holds only inspector settings. SpriteChanger cycles through sprites on
 * a real-time timer.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Dalralia.Examples
{
    [System.Serializable]
    public class Zone
    {
        public string name;
        public GameObject canvas;
        public GameObject container;
        public Vector3 cameraPosition;
        public Vector3 cameraRotation;
        public UnityEvent OnShow, OnHide;

        public Zone()
        {
            name = "Unnamed Zone";
            canvas = null;
            cameraPosition = Vector3.zero;
            cameraRotation = Vector3.zero;
            // The events are created here so OnShow and OnHide are never null on a new Zone.
            OnShow = new UnityEvent();
            OnHide = new UnityEvent();
        }
    }

    public class SetMaterialColor : MonoBehaviour
    {
        public Color Color;

        public Renderer TargetRenderer;

        private void Start()
        {
            if (TargetRenderer == null)
            {
                // Falls back to a Renderer on the same object; Update skips every frame while none
                // is found.
                TargetRenderer = GetComponent<Renderer>();
            }
        }

        private void Update()
        {
            if (TargetRenderer == null)
            {
                return;
            }

            // Renderer.material gives this renderer its own material instance, so objects sharing
            // the material keep their color.
            TargetRenderer.material.color = Color;
        }
    }

    public class SetRotation : MonoBehaviour
    {
        public bool Enabled = true;

        [Range(-100, 100)]
        [Space(20)]
        public float SpeedMultiplier = 1;

        [HideInInspector]
        public float Speed = 0;

        [Space(20)]
        public bool getDirectionFromBind;
        public string directionBindName;

        [Space(20)]
        public bool getSpeedFromBind;
        public string speedBindName;
    }

    [RequireComponent(typeof(SpriteRenderer))]
    public class SpriteChanger : MonoBehaviour
    {
        public Sprite[] sprites;
        public bool Enabled = true;
        public float delay = 2.0f;
        /// <summary>
        /// The value -1 marks that no change is scheduled.
        /// </summary>
        private float timeForNextSpriteChange = -1;
        private SpriteRenderer sr;
        private int currentSpriteIndex = -1;

        private bool IsEnabled
        {
            get
            {
                return Enabled && sprites != null && sprites.Length > 0;
            }
        }

        private void Awake()
        {
            sr = GetComponent<SpriteRenderer>();

        }

        private void Update()
        {
            if (!IsEnabled)
            {
                timeForNextSpriteChange = -1;
                return;
            }

            if (timeForNextSpriteChange == -1)
            {
                // Real time ignores Time.timeScale. With delay 2, the first sprite shows about 2 s
                // after enabling, and each next one about 2 s after the last.
                timeForNextSpriteChange = Time.realtimeSinceStartup + delay;
            }

            if (timeForNextSpriteChange < Time.realtimeSinceStartup)
            {
                // Wraps to the first sprite after the last: with 3 sprites, indices run 0, 1, 2,
                // then 3 resets to 0.
                if (currentSpriteIndex == -1 || currentSpriteIndex == sprites.Length)
                {
                    currentSpriteIndex = 0;
                }
                sr.sprite = sprites[currentSpriteIndex];
                currentSpriteIndex++;
                timeForNextSpriteChange = -1;
            }
        }
    }
}
