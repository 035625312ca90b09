/*
 * Moves an animal across the NavMesh with an agent, choosing random waypoints and speeding up as
 * the player comes nearer. BulletHit acts as its state: 1 is unhurt, 2 is wounded and 3 or more is
 * dead. ApplyDamage raises it, and touching the player sets it to 4. Start fills Targets and
 * caches the agent and animator before Update can use them. Update looks up the player by tag
 * every frame. On death the animal stops and is destroyed after 6.4 seconds, and it lowers
 * GameMaster.totalEnemy and adds 50 score exactly once.
 */
using UnityEngine;
using UnityEngine.AI;

public class DeerAi : MonoBehaviour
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
    public int newtimethink;
    public int BulletHit = 1;
    public bool run;
    public Animator anim;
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
        anim = GetComponentInChildren<Animator>();
        togle = true;
        fireDelay = 2.11f;
        // Slot i holds the object named Waypoint(i+1), so slot 0 holds Waypoint1 and slot 19 holds
        // Waypoint20. The scene needs all twenty, because Update may pick any slot.
        Targets = new GameObject[20];
        for (int i = 0; i < Targets.Length; i++)
        {
            Targets[i] = GameObject.Find("Waypoint" + (i + 1));
        }

        agent = GetComponent<NavMeshAgent>();
        
        
    }

    // Update is called once per frame
    void Update()
    {
        // Requires an object tagged Player in every frame, because its position is read on the
        // next line.
        Player = GameObject.FindGameObjectWithTag("Player");
        fireCounter += Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);

        if (BulletHit == 1)
        {
            // The unhurt state has three distance bands. Beyond 30 the animal walks or idles,
            // between 20 and 30 it runs at speed 6, and under 20 it runs fast at speed 9. At
            // exactly 30 or 20 no band runs, so the agent keeps last frame's settings.
            if (PlayerDistance > 30)
            {
                // timethink counts frames. When it reaches zero, this frame only picks a new
                // waypoint and reloads the counter with 200 to 399, because the upper bound of the
                // integer Random.Range is excluded.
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

                    // Within 2 units of the waypoint, it stops by zeroing the speed and targeting
                    // its own position.
                    if (distance < 2)
                    {
                        anim.Play("idle");
                        agent.speed = 0;
                        agent.SetDestination(this.transform.position);
                    }
                    else
                    {
                        anim.Play("walk");
                        agent.speed = 2f;


                        agent.SetDestination(targetPosition.transform.position);
                    }
                }
            }
            else if (PlayerDistance < 30 && PlayerDistance > 20)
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

                    anim.Play("run");
                    anim.speed = 1.5f;

                    agent.speed = 6f;
                    agent.SetDestination(targetPosition.transform.position);
                }
            }
            else if (PlayerDistance < 20)
            {
                // A separate counter of 100 to 109 frames is used here, so a nearby player makes
                // the animal switch waypoints more often. The wounded branch shares this counter.
                if (newtimethink <= 0)
                {
                    newtimethink = Random.Range(100, 110);
                    index = Random.Range(0, Targets.Length);
                    targetPosition = Targets[index];

                }
                else
                {
                    newtimethink--;
                    distance = Vector3.Distance(targetPosition.transform.position, transform.position);
                    anim.Play("runfast");
                    anim.speed = 1.5f;

                    agent.speed = 9f;
                    agent.SetDestination(targetPosition.transform.position);
                }
            }
        }
        else if (BulletHit >= 2 && BulletHit < 3)
        {
            if (newtimethink <= 0)
            {
                newtimethink = Random.Range(380, 400);
                index = Random.Range(0, Targets.Length);
                targetPosition = Targets[index];

            }
            else
            {
                newtimethink--;
                distance = Vector3.Distance(targetPosition.transform.position, transform.position);
                anim.Play("runfast");
                anim.speed = 1.5f;

                agent.speed = 8f;
                agent.SetDestination(targetPosition.transform.position);
            }
        }
        else if (BulletHit >= 3)
        {
            agent.speed = 0f;
            anim.Play("die");
            Destroy(this.gameObject, 6.4f);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            gameObject.GetComponent<Collider>().enabled = false;
            if (togle == true)
            {
                GameObject.Find("GameManager").GetComponent<GameMaster>().totalEnemy -= 1;
                GameObject.Find("GameManager").GetComponent<ScoreManager>().AddScore(50);
                togle = false;
            }
        }
    }
    /// <summary>
    /// Touching the player kills at once, since 4 falls into the dead branch.
    /// </summary>
    public void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            BulletHit = 4;

        }
    }
    /// <summary>
    /// The value stops at 3: the first hit takes it from 1 to 2 (wounded) and the second from 2 to
    /// 3 (dead).
    /// </summary>
    public void ApplyDamage()
    {
        if(BulletHit<3)
        {
            BulletHit++;
        }
        Debug.Log("Got hit");
    }
}
