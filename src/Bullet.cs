/*
 * Drives a bullet forward with physics force every fixed step and resolves each collision by the
 * tag of what it hits. Bottle hits play a sound, spawn a timed particle effect, remove the bottle
 * and the bullet, and report to GameManager. The special bottle also adds bonus score, bullets and
 * time, and a box adds bullets only. Body-part hits record deathType, mark the parent
 * TargetCharacter dead and show the ContinueGame popup. The hitCounted flag is shared by every
 * branch except Ghost, so only one of the other outcomes fires per bullet.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
public class Bullet : MonoBehaviour
{
    /// <summary>
    /// Effect prefabs spawned at the struck bottle, one per bottle tag; whiteBlood is spawned
    /// alongside the green effect.
    /// </summary>
    public GameObject particalsBlue, particalsGreen, whiteBlood, particalsRed, particalsYellow, particalsPink, particalsSpcl;

    /// <summary>
    /// Set on the first scoring, box or hostage hit so one bullet counts only once. Destroy takes
    /// effect at frame end, so more contacts can still arrive this step.
    /// </summary>
    private bool hitCounted = false;

    public void FixedUpdate()
    {
        // Uses the default ForceMode.Force along the bullet's local forward axis, so velocity
        // keeps building each physics step until the bullet is destroyed.
        gameObject.transform.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 15000f);    // Speed of the bullet
    }
    /// <summary>
    /// The tag checks are separate ifs, not else-ifs, so every branch is tested on each contact.
    /// The first branch to set hitCounted blocks all later guarded branches, in this call and in
    /// any later contact.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("bottleblue"))
        {
            // The guard sits inside the tag check, so a repeat contact with a bottle still reaches
            // the print below but changes nothing else.
            if (!hitCounted)
            {
                hitCounted = true;
                SoundController.Static.Playbottleshoot();       //playing audio
                GameObject particles =     //instantiate particle effect
                    Instantiate(particalsBlue, collision.gameObject.transform.position,
                        collision.gameObject.transform.rotation);
                // The effect lives one second, while the bottle and bullet are removed at the end
                // of this frame.
                Destroy(particles, 1f);      //destroy the particle effect after 1 sec
                Destroy(collision.gameObject);  // destroy the object that has the collision tag
                Destroy(gameObject);    // destroy the bullet after collision

                GameManager.instance.IncreaseScore();   //increase the score
                GameManager.instance.DecreaseTgcount();     //reduce the object count in the gamemanager
            }

            print("collision happend");

        }
        // Body-part branches neither play a sound nor destroy the bullet. GetComponentInParent
        // searches the hit collider and its parents for the TargetCharacter.
        if (collision.gameObject.CompareTag("Head") && !hitCounted)
        {
            hitCounted = true;
           
            GameManager.instance.deathType = "Head";
            collision.gameObject.GetComponentInParent<TargetCharacter>().isDeath = true; 
            FindObjectOfType<ContinueGame>().ShowPopUp();
        }

        if (collision.gameObject.CompareTag("LeftHand") && !hitCounted)
        {
            hitCounted = true;
            GameManager.instance.deathType = "Left";
            collision.gameObject.GetComponentInParent<TargetCharacter>().isDeath = true;
              FindObjectOfType<ContinueGame>().ShowPopUp();
        }

        if (collision.gameObject.CompareTag("RightHand") && !hitCounted)
        {
            hitCounted = true;
            GameManager.instance.deathType = "Right";
            collision.gameObject.GetComponentInParent<TargetCharacter>().isDeath = true;
            FindObjectOfType<ContinueGame>().ShowPopUp();
        }

        if (collision.gameObject.CompareTag("Body") && !hitCounted)
        {
            hitCounted = true;
            GameManager.instance.deathType = "Body";
            collision.gameObject.GetComponentInParent<TargetCharacter>().isDeath = true;
            FindObjectOfType<ContinueGame>().ShowPopUp();
        }

        // This branch ignores hitCounted, so Death runs on every ghost contact, even after another
        // hit was counted. GhostAnimation must sit on the hit object itself.
        if (collision.gameObject.tag == "Ghost")
        {
            print("ghost detected");
            collision.gameObject.GetComponent<GhostAnimation>().Death();
        }

       // For Green, Yellow, Pink, Special
       
        if (collision.gameObject.CompareTag("bottleGreen"))
        {
            if (!hitCounted)
            {
                hitCounted = true;
                SoundController.Static.Playbottleshoot();
                print("+++green");
                // Read before the DecreaseTgcount call below. When the count is 1 going into this
                // hit, the camera's SlowMotion component is enabled; the count then drops to 0.
                if (GameManager.instance.Tgcount == 1)
                {
                    GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SlowMotion>().enabled = true;
                }
                // Green effects spawn at the parent's transform, unlike the other bottles, so the
                // tagged collider must have a parent.
                GameObject particle =
                    Instantiate(particalsGreen, collision.gameObject.transform.parent.position,
                        collision.gameObject.transform.parent.rotation);

                GameObject Whiteblood =
                    Instantiate(whiteBlood, collision.gameObject.transform.parent.position,
                        collision.gameObject.transform.parent.rotation);

                Destroy(particle, 2f);

                // Disabling the collider stops other bullets from hitting this bottle during the
                // two seconds it waits for removal while the Blast animation plays.
                collision.gameObject.GetComponent<SphereCollider>().enabled = false;
                Destroy(Whiteblood, 2f);

                collision.gameObject.GetComponent<Animator>().SetTrigger("Blast");

                // The delay leaves time for the Blast trigger to play, but the bullet itself is
                // removed immediately.
                Destroy(collision.gameObject, 2f);
                Destroy(gameObject);
                GameManager.instance.IncreaseScore();
                GameManager.instance.DecreaseTgcount();
            }

            print("collision happend");
            
        }
        // for yellow
        if (collision.gameObject.CompareTag("bottleYellow"))
        {
            if (!hitCounted)
            {
                hitCounted = true;
                SoundController.Static.Playbottleshoot();
                GameObject particles =
                    Instantiate(particalsYellow, collision.gameObject.transform.position,
                        collision.gameObject.transform.rotation);
                Destroy(particles, 1f);
                Destroy(collision.gameObject);
                Destroy(gameObject);
                GameManager.instance.IncreaseScore();
                GameManager.instance.DecreaseTgcount();
            }

            print("collision happend");

        }

        if (collision.gameObject.CompareTag("bottlePink"))
        {
            if (!hitCounted)
            {
                hitCounted = true;
                SoundController.Static.Playbottleshoot();
                GameObject particles = Instantiate(particalsPink, collision.gameObject.transform.position,
                    collision.gameObject.transform.rotation);
                Destroy(particles, 1f);
                Destroy(collision.gameObject);
                Destroy(gameObject);
                GameManager.instance.IncreaseScore();
                GameManager.instance.DecreaseTgcount();
            }

            print("collision happend");

        }

        //for special bottle
        if (collision.gameObject.CompareTag("Spclbottle"))
        {
            if (!hitCounted)
            {
                hitCounted = true;
                SoundController.Static.Playbottleshoot();
                GameObject particles = Instantiate(particalsSpcl, collision.gameObject.transform.position,
                    collision.gameObject.transform.rotation);
                Debug.Log("Score +2");
                Destroy(particles, 1f);
                Destroy(collision.gameObject);
                Destroy(gameObject);
                // Calls the bonus score method instead of IncreaseScore, and also grants bullets
                // and time.
                GameManager.instance.IncreaseScorebybonus();
                GameManager.instance.DecreaseTgcount();
                GameManager.instance.IncreaseBullets();
                GameManager.instance.increaseTime();
            }

            print("collision happend");
        }


        // A box grants bullets without spawning effects or changing the target count.
        if (collision.gameObject.CompareTag("Box") && !hitCounted)
        {
            hitCounted = true;

            SoundController.Static.Playbottleshoot();
            Debug.Log("bullets +2");
            Destroy(collision.gameObject);
            Destroy(gameObject);
            GameManager.instance.IncreaseBullets();

            print("collision happend");
        }
    }
}
