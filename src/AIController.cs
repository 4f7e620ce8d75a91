/*
 * Patrols between randomly chosen objects tagged "Waypoints" with a NavMeshAgent, then chases and
 * hits the object tagged "Player" once it exists and is close enough. Update recomputes the
 * distance to the current waypoint and to the player every frame and picks one of three bands:
 * beyond TriggerDistance it keeps patrolling, between 2 and TriggerDistance it chases, and within
 * 2 it stops and attacks. The CanSetNewPoint and CanAttack flags each keep at most one of their
 * coroutines pending. WaitToSetNewPoint rerolls the waypoint after a pause, and WaitToAttack deals
 * damage through the HumanCharacter on the same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[RequireComponent(typeof(CharacterSystem))]
public class AIController : MonoBehaviour
{
    [HideInInspector]
    public NavMeshAgent Enemy;

    private float Distance;

    public GameObject[] Waypoints;

    private int Ind;

    private float NewDistance;

    [HideInInspector]
    public Animator Anim;

    public float WalkSpeed;

    public GameObject Player;

    public float TriggerDistance;

    Vector3 TargetDistance;

    public GameObject Head;

    public int Damage;

    private bool CanAttack = true;

    // Keeps only one WaitToSetNewPoint pending at a time, so Ind is rerolled once per wait.
    private bool CanSetNewPoint = true;



    void Start()
    {
        Enemy = GetComponent<NavMeshAgent>();
        Waypoints = GameObject.FindGameObjectsWithTag("Waypoints");
        // The integer overload of Random.Range excludes its upper bound, so Ind falls between 0
        // and Waypoints.Length - 1.
        Ind = UnityEngine.Random.Range(0, Waypoints.Length);
        Anim = GetComponent<Animator>();
    }

    void Update()
    {
       
        // This is measured every frame, even while chasing, because the outside-trigger branch
        // below reuses it to keep patrolling.
        Distance = (Enemy.transform.position - Waypoints[Ind].transform.position).magnitude;
        if (!Player)
        {
           
            // The arrival radius is 2 units: at 2.5 the agent keeps walking, and at 1.8 it stops
            // and waits to reroll.
            if (Distance>2)
            {
                Debug.Log("Distance>>>>>>" + Distance);
                Enemy.speed = WalkSpeed;
                Enemy.SetDestination(Waypoints[Ind].transform.position);
                Anim.SetBool("CanWalk", true);
            }
            else
            {
                Enemy.speed = 0;
                Anim.SetBool("CanWalk", false);
                // Targeting its own position, together with speed 0, halts any path still in
                // progress.
                Enemy.SetDestination(transform.position);

                if (CanSetNewPoint)
                {
                    CanSetNewPoint = false;
                    StartCoroutine(WaitToSetNewPoint(2.5f));
                }
                Debug.Log("Distance2>>>>>>" + Distance);
                
            }
            

            // The tag search runs only while Player is unset and after the patrol step, so in the
            // frame the player is found both the patrol and chase logic run.
            Player = GameObject.FindGameObjectWithTag("Player");
        }

      if (Player)
      { 
        NewDistance = (Enemy.transform.position - Player.transform.position).magnitude;
        TargetDistance = Enemy.transform.position - Player.transform.position;
        Debug.Log("NEWDistance>>>>>>" + NewDistance);
       }


        if (Player)
        {
            // With TriggerDistance 10, a player 12 away is ignored, one 6 away is chased, and one
            // 1.5 away is attacked.
            if (NewDistance > TriggerDistance)
            {
                if (Distance > 2)
                {
                    Enemy.speed = WalkSpeed;
                    Enemy.SetDestination(Waypoints[Ind].transform.position);
                    Anim.SetBool("CanWalk", true);
                }
                else
                {
                    Enemy.speed = 0;
                    Anim.SetBool("CanWalk", false);
                    Enemy.SetDestination(transform.position);

                    if (CanSetNewPoint)
                    {
                        CanSetNewPoint = false;
                        StartCoroutine(WaitToSetNewPoint(2.5f));
                    }
                }
            }
            else if(NewDistance>2)
            {

                Enemy.speed = WalkSpeed;
                Enemy.SetDestination(Player.transform.position);
                Anim.SetBool("NewAttack", false);
                Anim.SetBool("CanAttack", false);
            }
            else
            {
                Enemy.speed = 0;
                if (CanAttack)
                {
                    CanAttack = false;
                    // Damage lands 2 seconds after the attack begins and repeats about every 2
                    // seconds while the player stays within range.
                    StartCoroutine(WaitToAttack(2f));
                }
                Anim.SetBool("NewAttack", true);
                Enemy.SetDestination(transform.position);
                Anim.SetBool("CanAttack", true);
                
            }
        }
    }

   IEnumerator WaitToSetNewPoint(float Sec)
    {
        yield return new WaitForSeconds(Sec);
        // The reroll can return the same index, and then the agent stays put and waits again.
        Ind = UnityEngine.Random.Range(0, Waypoints.Length);
        CanSetNewPoint = true;
    }

    void OnDisable()
    {
        // Deactivation stops the pending WaitToSetNewPoint, so the next wait may start.
        CanSetNewPoint = true;
    }

    IEnumerator WaitToAttack(float Sec)
    {
        yield return new WaitForSeconds(Sec);
        HumanCharacter character = GetComponent<HumanCharacter>();
        // The hit starts at Head plus the character's DamageOffset and runs along the current
        // forward direction, so it points wherever the enemy faces when the wait ends.
        character.DoDamage(Head.transform.position+character.DamageOffset,new[]{transform.forward},Damage,character.DamageLength,character.Penetrate,String.Empty,character.Team);
        CanAttack = true;
    }
}
