/*
 * Lets the player pull, take, drop and throw Holdable objects by raycasting along this transform's
 * forward. A pull switches off the target's gravity and sends it toward the holder; each frame
 * Update checks whether the pulled object's bounds have come within maxHoldDist and then takes it.
 * Taking parents the object to the player and records its old parent, which drop and throw
 * restore. lastPulled tracks a pending pull, while lastHoldable and isHolding track the held
 * object; taking clears any pending pull.
 */
using UnityEngine;

namespace ThrowObjects
{
    public class Holder : MonoBehaviour
    {
        public bool canPull;
        public bool canHold = true;
        public float maxMass = 80.0f;

        public float maxPullDist = 100f;
        public float maxHoldDist = 1.98f;
        public float pullingForce = 20.0f;
        public float pushingForce = 20.0f;

        public KeyCode takeButton = KeyCode.Mouse1;
        public KeyCode dropButton = KeyCode.E;
        public KeyCode pullButton = KeyCode.Mouse1;
        public KeyCode pushButton = KeyCode.Mouse0;

        bool isHolding;

        GameObject lastPulled;
        GameObject lastHoldable;
        float sqrMaxHoldDist;
        Transform lastParentOfHoldable;

        // Use this for initialization
        void Start()
        {
            isHolding = false;
            // Squared once here so Update can compare squared distances; later changes to
            // maxHoldDist do not update it.
            sqrMaxHoldDist = maxHoldDist * maxHoldDist;
            lastPulled = null;
            lastHoldable = null;
            lastParentOfHoldable = null;
        }

        // Update is called once per frame
        void Update()
        {

            if (canPull && lastPulled != null && lastPulled.GetComponent<Holdable>().isPulling)
            {
                // The closest point on the bounds is what counts, so a large object is close once
                // its near side is. With 1.98 the square is about 3.92; a point 1.5 away gives
                // 2.25 and triggers a take.
                Vector3 r = lastPulled.GetComponent<Collider>().ClosestPointOnBounds(transform.position);
                if ((r - transform.position).sqrMagnitude < sqrMaxHoldDist)
                {
                    // The take raycast must hit this same object, so a pulled object that is not
                    // being aimed at keeps flying.
                    tryTakeThing(lastPulled);
                }
            }

            if (canHold || canPull){
                if (isHolding)
            {
                // Pushing needs canPull; a push press throws the object and skips the drop check
                // that frame.
                if (!canPull || !Input.GetKeyDown(pushButton))
                {
                    if (Input.GetKeyDown(dropButton))
                        DropThing();
                }
                else
                {
                    ThrowThing();
                }
            }
            else
            {
                // Pull is tried before take, and by default both use Mouse1, so with canPull on a
                // right click pulls, and a close target is taken inside tryPullThing.
                if (canPull && Input.GetKeyDown(pullButton))
                {
                    tryPullThing();
                }
                else
                {
                    if (canHold && Input.GetKeyDown(takeButton))
                        tryTakeThing(null);
                }
            }
            }
        }

        public void DropThing()
        {
            if (lastHoldable != null)
            {
                lastHoldable.GetComponent<Holdable>().Drop();
                // Drop set the parent to null; this puts back the parent recorded when the object
                // was taken.
                lastHoldable.transform.parent = lastParentOfHoldable;
                isHolding = false;
                lastHoldable = null;
            }
        }

        void tryTakeThing(GameObject other)
        {
            RaycastHit hit;
            if (Physics.Raycast(transform.position, transform.forward, out hit, maxHoldDist))
            {
                if (other != null)
                {
                    // Only the expected pulled object may be taken; any other hit is ignored.
                    if (hit.collider.gameObject != other)
                        return;
                }
                Holdable thing = hit.collider.gameObject.GetComponent<Holdable>();
                if (thing != null)
                {
                    Rigidbody rb = hit.collider.GetComponent<Rigidbody>();
                    if (rb == null)
                    {
                        Debug.LogError("Rigidbody not found!");
                        return;
                    }
                    if (rb.mass <= maxMass)
                    {
                        // Taking ends any pending pull and gives that object its gravity back.
                        if (lastPulled != null)
                            lastPulled.GetComponent<Rigidbody>().useGravity = true;
                        lastPulled = null;
                        takeByRaycastHit(hit, thing);
                    }
                }
            }
        }

        void tryPullThing()
        {
            RaycastHit hit;
            if (Physics.Raycast(transform.position, transform.forward, out hit, maxPullDist))
            {
                Holdable thing = hit.collider.gameObject.GetComponent<Holdable>();
                if (thing != null)
                {
                    Rigidbody rb = hit.collider.GetComponent<Rigidbody>();
                    if (rb == null)
                    {
                        Debug.LogError("Rigidbody not found!");
                        return;
                    }
                    if (rb.mass <= maxMass)
                    {

                        // Hits already within hold range are taken directly instead of pulled,
                        // abandoning any pending pull as a take does.
                        if (hit.distance < maxHoldDist)
                        {
                            // Repeats the same ray with the shorter hold range, which the hit
                            // already lies within.
                            tryTakeThing(null);
                        }
                        else
                        {
                            pullByRaycastHit(hit, thing);
                        }
                    }
                }
            }
        }

        void ThrowThing()
        {
            if (lastHoldable != null)
            {
                AkSoundEngine.PostEvent("play_sx_cruise_throwfood", this.gameObject);
                lastHoldable.GetComponent<Holdable>().Push(pushingForce);
                lastHoldable.transform.parent = lastParentOfHoldable;
                isHolding = false;
            }
        }

        void takeByRaycastHit(RaycastHit hit, Holdable thing)
        {           
            lastHoldable = hit.collider.gameObject;
            isHolding = true;
            // Recorded before Take reparents the object to the player, so drop and throw can
            // restore it.
            lastParentOfHoldable = thing.transform.parent;
            thing.Take(hit.distance);


            AkSoundEngine.PostEvent("play_sx_cruise_pickobject", this.gameObject);
        }

        void pullByRaycastHit(RaycastHit hit, Holdable thing)
        {
            Rigidbody Body = thing.GetComponent<Rigidbody>();

            lastPulled = hit.collider.gameObject;
            thing.isPulling = true;

            Body.useGravity = false;
            Body.velocity = Vector3.zero;
            // Velocity was zeroed and gravity is off, so the object flies straight at the holder
            // at pullingForce units per second.
            Body.AddForce((this.transform.position - Body.transform.position).normalized * pullingForce, ForceMode.VelocityChange);
        }
    }
}
