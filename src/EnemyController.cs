/*
 * Sends the agent to a random destination target, and once the agent arrives, it stands, faces
 * Target and fires the Shoot trigger every frame. After destinationChangeRate seconds, it picks a
 * new destination. enemyHealth is static, so every instance shares it, and each Start resets it to
 * 100.
 */
using UnityEngine;


public class EnemyController : MonoBehaviour {
    public GameObject Target;
    NavMeshAgent agent;
    public GameObject[] agentDesitnationTarget;

    float currentTime;
    float enemyCurrentTime;
    float destinationChangeRate = 7;
    float enemyFireRate = 5;

    public static int enemyHealth;
    public bool isshooting;

    public Animator anim;

    void Start() {
        enemyHealth = 100;
        currentTime = Time.time;
        enemyCurrentTime = Time.time;
        Target = GameObject.FindWithTag("Player");
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        isshooting = false;
        anim.SetInteger("Move", 2);

        agent.SetDestination(agentDesitnationTarget[Random.Range(0, agentDesitnationTarget.Length)].transform.position);
    }

    void Update() {
        if(agent.remainingDistance == 0) {
            anim.SetInteger("Move", 0);
            transform.LookAt(Target.transform);
            anim.SetTrigger("Shoot");
            
            // The 7 seconds are counted from Start or the last change, not from arrival, so an
            // agent that takes 8 seconds to arrive leaves in the next frame.
            if(Time.time > currentTime + destinationChangeRate) {
                currentTime = Time.time;
                agent = GetComponent<NavMeshAgent>();
                agent.SetDestination(agentDesitnationTarget[Random.Range(0, agentDesitnationTarget.Length)].transform.position);
            }
        }
    }
}
