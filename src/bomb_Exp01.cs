using UnityEngine;

/// <summary>
/// Starts an action_Explosion by enabling it, either when Timer runs out (if useTimer is on) or on
/// a collision faster than velocityBorder (if useVelocityBord is on). It can show fire particles at
/// the same moment. wasTriggered lets only the first of the two paths fire.
/// </summary>
public class bomb_Exp01 : MonoBehaviour
{
    public action_Explosion explosion;
    public bool useFireBeforeBoom;
    public GameObject particles_fire;

    [Header("Таймер")]
    public bool useTimer;
    bool wasTriggered;
    public float Timer = 3f;

    public bool useVelocityBord = true;
    public float velocityBorder = 15f;

    // Update is called once per frame
    void Update()
    {
        if (!wasTriggered && useTimer)
        {
            // Timer counts only while this component is enabled; bomb_Exp02 relies on this to
            // start the countdown later.
            Timer -= Time.deltaTime;
            if (Timer <= 0f)
            {
                explosion.enabled = true;
                if (useFireBeforeBoom)
                {
                    particles_fire.SetActive(true);
                }
                wasTriggered = true;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (useVelocityBord)
        {
            // relativeVelocity compares both bodies, so being hit hard counts as well as hitting
            // something.
            if (collision.relativeVelocity.magnitude > velocityBorder && !wasTriggered)
            {
                explosion.enabled = true;
                if (useFireBeforeBoom)
                {
                    particles_fire.SetActive(true);
                }
                wasTriggered = true;
            }
        }
        
    }
}
