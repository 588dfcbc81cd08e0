/*
 * Makes the body a one-shot rocket: the first collision faster than velocityBorder enables the
 * action_Explosion component, shows pt_fire if set and sets push, which FixedUpdate then turns
 * into an impulse along holePoint's forward at holePoint's position.
 */
using UnityEngine;

public class bomb_gasBaloon_hole : MonoBehaviour
{
    public GameObject holePoint;
    public GameObject pt_fire;

    Rigidbody rbToPush;
    bool push;
    public float pushPower = 5;

    [Header("Функция дубликат bomb_Exp01")]
    public float velocityBorder = 15f;
    action_Explosion explosion;
    bool wasTriggered;

    void Start()
    {
        rbToPush = this.gameObject.GetComponent<Rigidbody>();
        explosion = this.gameObject.GetComponent<action_Explosion>();
    }

    void FixedUpdate()
    {
        if(push == true )
        {
         // Nothing resets push, so with pushPower 5 the body gains 5 units of momentum on every
         // physics step.
         rbToPush.AddForceAtPosition(holePoint.transform.forward *pushPower, holePoint.transform.position, ForceMode.Impulse);
        }
    }

    void OnCollisionEnter(Collision collision)
    { 
        if(collision.relativeVelocity.magnitude > velocityBorder && wasTriggered == false)
        {
            explosion.enabled = true;
            wasTriggered = true;
            StartPushing();
        }
    }

    void StartPushing()
    {
        
        if(pt_fire != null)
        {
          pt_fire.SetActive(true);
        }
         push = true;
    }
}
