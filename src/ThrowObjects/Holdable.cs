/*
 * Makes a Rigidbody object that the Holder can pull, take, drop or throw, relative to the object
 * tagged "holder" found at Start. Holder sets isPulling; Update then cancels the pull once the
 * object is behind that player, and any collision cancels it too. While the object is pulled, a
 * recyclable Prop has its flag turned off, and the flag is restored when the pull ends. Hitting a
 * GeocityTrashCan recycles the Prop.
 */
using UnityEngine;

namespace ThrowObjects
{
    [RequireComponent (typeof(Rigidbody))]
    public class Holdable : MonoBehaviour
    {
        [HideInInspector]
        public bool isPulling;

        GameObject player;

        bool isRecyclable;

        // Use this for initialization
        void Start()
        {
            player = GameObject.FindGameObjectWithTag ("holder");

            if (player == null) {
                Debug.LogError ("Not found holder!");
            }

            //------------ Recyclability
            if (GetComponent<Prop> () != null && GetComponent<Prop> ().Reeciclable) {
                // Remembers the starting flag so Update can turn it back on after a pull.
                isRecyclable = true;
            }
        }

        void Update ()
        {
            if (isPulling) {
                if (isRecyclable) {
                    GetComponent<Prop> ().Reeciclable = false;
                }

                // A negative dot means the object is behind the player's facing plane: 2 units
                // straight behind gives -2.
                if (Vector3.Dot (transform.position - player.transform.position, player.transform.forward) < 0.0f) {
                    CancelPull ();
                }
            }

            if (!isPulling && isRecyclable) {
                GetComponent<Prop> ().Reeciclable = true;
            }
        }

        public void Take (float distance)
        {    
            // Move
            transform.SetParent (player.transform, true); 
            // Moves the object toward its new parent along the line between them: local (0,0,3)
            // with distance 2 becomes (0,0,1).
            transform.localPosition = transform.localPosition - distance * transform.localPosition.normalized;
            //hacky thing: if not reset the velocity it will be saved
            gameObject.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
            gameObject.GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0, 0, 0);
            gameObject.GetComponent<Rigidbody> ().isKinematic = true;
        }

        public void Drop ()
        {
            gameObject.GetComponent<Rigidbody> ().isKinematic = false;

            transform.SetParent (null, true); 
            gameObject.GetComponent<Rigidbody> ().useGravity = true;  
        }

        public void Push (float force)
        {
            gameObject.GetComponent<Rigidbody> ().isKinematic = false;

            transform.SetParent (null, true); 
            gameObject.GetComponent<Rigidbody> ().useGravity = true;    


            // VelocityChange ignores mass, so a force of 20 adds 20 units per second along the
            // player's facing.
            gameObject.GetComponent<Rigidbody> ().AddForce (player.transform.forward * force, ForceMode.VelocityChange);
        }

        void OnCollisionEnter (Collision collision)
        {
            if (isPulling) {
                CancelPull ();
            }

			// isPulling was just cleared above, so a pulled object that hits a trash can is also
			// recycled.
			if (!isPulling && collision.gameObject.GetComponent<GeocityTrashCan> () != null) {
                CancelPull ();
                if (GetComponent<Prop> () != null) {
                    GetComponent<Prop> ().Recycle ();
                }
            }
        }

        public void CancelPull ()
        {
            isPulling = false;
            gameObject.GetComponent<Rigidbody> ().useGravity = true;
        }
    }
}
