/*
 * Drives a hostile creature on the NavMesh that wanders between waypoints, chases the player and
 * bites at close range. It animates with the legacy Animation component through CrossFade.
 * BulletHit is its state: 1 is unhurt, 2 and 3 are wounded and 4 is dead. ApplyDamage raises it,
 * so three hits kill. A bite subtracts from the player's FPSPlayer.hitPoints at most once per
 * fireDelay (2.11 seconds): 10 points when unhurt and 15 when wounded. On death it lowers
 * GameMaster.totalEnemy and adds 50 score once, then is destroyed after 2.4 seconds.
 */
using UnityEngine;
using UnityEngine.AI;

public class DinoAi : MonoBehaviour
{
    NavMeshAgent agent;
    public AudioClip Attacksound;
    public GameObject[] Targets;
    public GameObject targetPosition;
    public GameObject Player;

    public float Speed = 1f;
    public float attacktime = 15f;
    public float PlayerDistance;
    public int timethink;
    public int BulletHit = 1;
    public bool run;
    int index;
    float distance;
    public Transform BloodSpawn;
    public GameObject Blood;
    float fireCounter;
    public float fireDelay;
    public static float health;
    bool togle;
    // Use this for initialization
    void Start()
    {
        togle = true;
        fireDelay = 2.11f;
        // The player is found only once here, so Update keeps using this object even if the
        // scene's tagged player changes later.
        Player = GameObject.FindGameObjectWithTag("Player");
        Targets = new GameObject[20];

        for (int i=0; i < Targets.Length; i++)
        {
            Targets[i] = GameObject.Find("Waypoint" + (i+1));
        }

        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // fireCounter builds up seconds between bites. A bite fires once it passes 2.11 and then
        // resets it to 0, so a player standing in range is bitten about every 2.11 seconds.
        fireCounter += Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);

        if (BulletHit == 1)
        {
            if (PlayerDistance > 30)
            {


                if (timethink <= 0)
                {
                    // Counts frames before the next waypoint pick. The reload is 100 to 399 here,
                    // while the chase band uses 200 to 399.
                    timethink = Random.Range(100, 400);
                    index = Random.Range(0, Targets.Length);

                    targetPosition = Targets[index];

                }
                else
                {
                    timethink--;
                    distance = Vector3.Distance(targetPosition.transform.position, transform.position);

                    if (distance < 2)
                    {
                        gameObject.GetComponent<Animation>().CrossFade("idle", 0.5f);
                        agent.speed = 0;
                        agent.SetDestination(this.transform.position);
                    }
                    else
                    {
                        gameObject.GetComponent<Animation>().CrossFade("walk", 0.5f);
                        agent.speed = 2f;
                        agent.SetDestination(targetPosition.transform.position);
                    }
                }
            }
            else if (PlayerDistance < 30 && PlayerDistance > 5)
            {
                if (timethink <= 0)
                {
                    timethink = Random.Range(200, 400);
                    index = Random.Range(0, Targets.Length);
                    targetPosition = Targets[index];

                }
                else
                {
                    timethink--;
                    distance = Vector3.Distance(targetPosition.transform.position, transform.position);

                    gameObject.GetComponent<Animation>().CrossFade("run", 0.5f);

                    agent.speed = 6.5f;
                    agent.SetDestination(Player.transform.position);
                }
            }
            else if (PlayerDistance < 5)
            {
                // Speed 0 holds the creature in place while LookAt turns it toward the player for
                // the bite.
                agent.SetDestination(Player.transform.position);
                agent.speed = 0;
                gameObject.GetComponent<Animation>().CrossFade("bite", 0.1f);
                transform.LookAt(Player.transform.position);

                if (fireCounter > fireDelay)
                {
                    gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);
                    // The damage goes to the FPSPlayer component on the object tagged Player,
                    // which must have one.
                    GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>().hitPoints -= 10;
                    fireCounter = 0;
                }

            }
        }
        else if (BulletHit >= 2 && BulletHit < 4)
        {
            if (PlayerDistance > 25)
            {
                agent.SetDestination(Player.transform.position);
                gameObject.GetComponent<Animation>().CrossFade("run", 1f);
                agent.speed = 6f;
            }
            else if (PlayerDistance < 5)
            {
                gameObject.GetComponent<Animation>().CrossFade("bite", 0.1f);
                agent.SetDestination(Player.transform.position);
                agent.speed = 0;
                transform.LookAt(Player.transform.position);
                if (fireCounter > fireDelay)
                {
                    gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);
                    GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>().hitPoints -= 15;
                    fireCounter = 0;
                }
            }
        }
        else if (BulletHit >= 4)
        {
            agent.speed = 0;
            gameObject.GetComponent<Animation>().CrossFade("die", 0.1f);
            Destroy(this.gameObject, 2.4f);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            if (togle == true)
            {
                GameObject.Find("GameManager").GetComponent<GameMaster>().totalEnemy -= 1;
                GameObject.Find("GameManager").GetComponent<ScoreManager>().AddScore(50);
                togle = false;
            }
        }
    }
    /// <summary>
    /// The cap of 4 means three hits, 1→2→3→4, reach the dead state. Extra hits are ignored.
    /// </summary>
    public void ApplyDamage()
    {
        if (BulletHit <4)
        {
            BulletHit++;
        }
        Debug.Log("Got hit");
    }
}
