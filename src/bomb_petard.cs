/*
 * Runs a bomb made of several petards that go off one after another. After timeBeforeFirstBoom
 * seconds the first explosion fires, then one fires every delayBeforeExpl seconds. Each explosion
 * plays a random sound, spawns the explosion effect at a point jittered around pointOfExpl, pushes
 * each Rigidbody inside bombBlastRadius, and hides that petard's parts; the first also hides the
 * bomb body. Once petardCount explosions have happened, the timer stops, the ender component is
 * enabled and this component disables itself.
 */
using UnityEngine;

public class bomb_petard : MonoBehaviour
{
    [Header("Параметры таймера")]
    public float timeBeforeFirstBoom = 5.0f;
    float Timer;
    public obj_SelfDestroyer ender;

    [Header("Параметры рандома поз. взрыва")]
    public bool useRandomPoOfBomb = true;
    public GameObject pointOfExpl;
    public float ptOfExpl_randRange = 0.2f;

    [Header("Параметры мощности бомбы")]
    public float bombBlastRadius = 5.0f;
    public float bombExplosionForce = 700.0f;
    public float bombExplosionForce_multiplier_dude = 3.5f;
    public float delayBeforeExpl = 3.0f;
    [Header("Параметры прочие")]
    public int petardCount;
    
    [Header("Ресурсы бомбы")]
    public GameObject explosionPrefab;
    public AudioClip[] expSounds;
    AudioSource audSource;

    [Header("Части бомбы для отключения при кажд. взрыве")]
    public GameObject[] petardsToSwitchOff;
    public GameObject[] fetile1;
    public GameObject[] fetile2;
    public GameObject[] skrepas;
    public Collider[] petCols;

    [Header("Части бомбы для отключения при первом взрыве")]
    public GameObject[] objToSwitchOff_firstBoom;
    public MeshRenderer meshToSwitchOff_firstBoom;

    

    bool firstBoom = true;
    int currBomb;
    Rigidbody rb;
    Vector3 currPointOfBoom;

    bool useTimer = true;
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();
        rb = gameObject.GetComponent<Rigidbody>();
        // centerOfMass is in this body's local space, so it matches the explosion point only when
        // pointOfExpl is a direct child of this object.
        rb.centerOfMass = pointOfExpl.transform.localPosition;
    }

    
    void Update()
    {
        if (useTimer)
        TimerTick();
    }

    #region Timer
    void TimerTick()
    {
        Timer += Time.deltaTime;
        
        // After the first explosion the wait becomes delayBeforeExpl, e.g. 5 s then 3 s gives
        // explosions at about 5, 8 and 11 seconds.
        if (Timer > timeBeforeFirstBoom)
        {
            Explode();
            Timer = 0;
            timeBeforeFirstBoom = delayBeforeExpl;

            // Explode has already raised currBomb, so with petardCount 3 EndAll runs right after
            // the third explosion.
            if (currBomb >= petardCount)
            {
                EndAll();
            }
        }
    }
    #endregion

    #region Controls
    void EndAll()
    {
        useTimer = false;
        ender.enabled = true;
        this.enabled = false;
    }
    #region Random
    Vector3 return_ptOfExplosion()
    {
        if (!useRandomPoOfBomb) return pointOfExpl.transform.position;

        

        
            // Each axis gets its own offset in [-range, range], so the point lies in a cube, e.g.
            // range 0.2 moves it up to 0.2 per axis.
            float randomX = Random.Range(-ptOfExpl_randRange, ptOfExpl_randRange);
            float randomY = Random.Range(-ptOfExpl_randRange, ptOfExpl_randRange);
            float randomZ = Random.Range(-ptOfExpl_randRange, ptOfExpl_randRange);

            Vector3 newVector = new Vector3(randomX, randomY, randomZ);


            

            return pointOfExpl.transform.position + newVector;
                
            
            

            
        
    }
    #endregion
    void Play_expSound()
    {
        // The int overload of Random.Range excludes the max, so any index 0..Length-1 can be
        // picked; at least one clip is needed.
        audSource.PlayOneShot(expSounds[Random.Range(0,expSounds.Length)]);
    }
    #region Vzryv
    void Explode()
    {
        #region firstBoom Switch-offer
        if (firstBoom)
        {
            // Only the array is checked for null; meshToSwitchOff_firstBoom must be assigned.
            if (objToSwitchOff_firstBoom!=null)
            {
                foreach (GameObject go in objToSwitchOff_firstBoom)
                {
                    go.SetActive(false);
                }
            }

            meshToSwitchOff_firstBoom.enabled = false;
            firstBoom = false;
        }
        #endregion

        currPointOfBoom = return_ptOfExplosion();

        Play_expSound();
        

        Instantiate(explosionPrefab, currPointOfBoom, Quaternion.identity);
        // Settings multiplier applied to every push of this explosion.
        float multButton = staticSettingsHolder.Get_ExpValue_Formatted();
        Collider[] hit_colliders = Physics.OverlapSphere(currPointOfBoom, bombBlastRadius);
        foreach(Collider col in hit_colliders)
        {
            // This local rb hides the field; colliders without their own Rigidbody are not pushed.
            Rigidbody rb = col.gameObject.GetComponent<Rigidbody>();
            if (rb != null)
            {
                if (col.CompareTag("dude"))
                {
                    // Bodies tagged dude get extra force, e.g. 700 × 3.5 = 2450, times the
                    // settings multiplier.
                    rb.AddExplosionForce(bombExplosionForce * bombExplosionForce_multiplier_dude * multButton, currPointOfBoom, bombBlastRadius);
                }
                else
                rb.AddExplosionForce(bombExplosionForce * multButton, currPointOfBoom, bombBlastRadius);

            }

            
        }
        // SwitchOff_petard runs before the increment, so the first explosion hides entry 0, the
        // second entry 1.
        SwitchOff_petard();
        this.currBomb++;
        
        

    }

    void SwitchOff_petard()
    {
        // Every array here is indexed by currBomb, so each needs at least petardCount entries.
        petardsToSwitchOff[currBomb].SetActive(false);

        fetile1[currBomb].SetActive(false);
        fetile2[currBomb].SetActive(false);

        skrepas[currBomb].SetActive(false);
        petCols[currBomb].enabled = false;

    }
    #endregion
    #endregion
}
