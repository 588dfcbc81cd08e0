using UnityEngine;

/// <summary>
/// Animated character that can switch to ragdoll physics. While the animator is on, Update fires
/// the start_Action trigger on a random timer. It calls SwitchOff_Animator once the root Rigidbody
/// moves faster than rb_animator_velocity_border. Switching off disables the animator and the
/// colliders on this object and makes the part bodies dynamic. It then gives one part the root
/// velocity times rb_for_Velocity_multiplier, enables the part colliders and removes this
/// component.
/// </summary>
public class dude02_controller : MonoBehaviour
{
    public Rigidbody[] dudeParts;
    public Collider[] dudeCols;
    public Collider[] dudeCols_withoutRB;
    public Rigidbody rb_animator;
    Animator animator;
    public Rigidbody rb_for_Velocity_inherit;
    public float rb_for_Velocity_multiplier = 3f;
    public bool animator_WasntDeactivatedBefore = true;
    float timerValue;
    float timerValue_plusAnimTime;
    public float rb_animator_velocity_border = 9f;
    float timerValue_forUse;

    // Start is called before the first frame update
    void Start()
    {
        animator = gameObject.GetComponent<Animator>();
        // Replaces any Inspector value with every collider on this object; these are the ones
        // turned off when the ragdoll starts.
        dudeCols_withoutRB = gameObject.GetComponents<Collider>();
        rb_animator = gameObject.GetComponent<Rigidbody>();

        // The int overload gives a whole number from 3 to 24. The first trigger waits that long,
        // and later ones wait 6 seconds more.
        timerValue = Random.Range(3, 25);
        timerValue_forUse = timerValue;
        timerValue_plusAnimTime = timerValue + 6;
    }

    // Update is called once per frame
    void Update()
    {
        if (animator_WasntDeactivatedBefore)
        {
            // For example, a push or blast that sends the root past the default of 9 turns the
            // character into a ragdoll.
            if (rb_animator.velocity.magnitude > rb_animator_velocity_border)
            {
                SwitchOff_Animator();
            }

            TimerSwitchAnim();
        }
        
    }

    private void FixedUpdate()
    {
        
    }

    public void SwitchOff_Animator()
    {
        animator.enabled = false;

        foreach(Collider col in dudeCols_withoutRB)
        {
            col.enabled = false;
        }
        foreach(Rigidbody rb in dudeParts)
        {
            rb.isKinematic = false;
        }

        // The root velocity is read before the root becomes kinematic. The default multiplier of 3
        // makes the ragdoll carry that motion on, three times as strong.
        rb_for_Velocity_inherit.velocity = rb_animator.velocity * rb_for_Velocity_multiplier;
        rb_animator.isKinematic = true;

        foreach (Collider col in dudeCols)
        {
            col.enabled = true;
        }

        animator_WasntDeactivatedBefore = false;
        // Destroys only this script, not the game object, so Update stops for good.
        Destroy(this);
    }

    void TimerSwitchAnim()
    {
        timerValue_forUse -= Time.deltaTime;
        // isActiveAndEnabled keeps the trigger from firing on a disabled animator.
        if (timerValue_forUse <= 0 && animator.isActiveAndEnabled == true)
        {
            animator.SetTrigger("start_Action");
            timerValue_forUse = timerValue_plusAnimTime;
        }
    }
}
