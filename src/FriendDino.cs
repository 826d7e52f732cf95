using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chases the first object tagged "Enemy", attacks within 5 units, then moves to the next one.
/// </summary>
public class FriendDino : MonoBehaviour
{
    public GameObject Enemy;
    private float distance;
    int i=0;
    public GameManager GM;
    int num = 1;
    bool attacking;

    // Start is called before the first frame update
    void Start()
    {
        FindEnemy();
    }

    // Update is called once per frame
    void Update()
    {
        
        // With no enemy, distance keeps its last value, so the branch below still runs; on levels
        // 5 and 10 it declares the win once and the dino stops.
        if(Enemy)
        {
            distance = Vector3.Distance(transform.position, Enemy.transform.position);
            transform.LookAt(Enemy.transform);
            // Keeps only the yaw so the dino turns toward the enemy without tilting.
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        }
        
        // Attack is called every frame while in range; its coroutine starts once for each enemy.
        if (distance <= 5)
        {
            Attack();
		}
        else if (distance > 5)
        {
            Walk();
        }
    }
    void Attack()
    {
        if (Enemy)
        {
            GetComponent<Animation>().CrossFade("Attack");
            GM.EnemyDeath = true;
            print("dig v");
            
            Enemy.GetComponent<Animation>().CrossFade("Stand Die");
            Enemy.GetComponent<MapMarker>().isActive = false;
            
            if (!attacking)
            {
                attacking = true;
                StartCoroutine(dead());
            }

        }
        else
        {
            GetComponent<Animation>().CrossFade("Idle");
            // Once no tagged enemy is left, levels 5 and 10 count as won.
            if(GM.Level == 5 || GM.Level == 10)
            {
                GM.win = true;
                enabled = false;
            }
            
        }
    }
    void Walk()
    {
        // Levels 9 and 10 run at 6 units per second; others walk at 4.
        if(GM.Level == 9 || GM.Level == 10)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * 6);
            GetComponent<Animation>().CrossFade("Run");
        }
        else
        {
            transform.Translate(Vector3.forward * Time.deltaTime * 4);
            GetComponent<Animation>().CrossFade("Walk");
        }
            
    }

    IEnumerator dead()
    {
        yield return new WaitForSeconds(1.5f);
        // The range check is repeated because the dino may have moved away during the delay.
        if (Enemy && distance <= 5)
        {
            Enemy.SetActive(false);
            GM.EnemyDeath = false;
        }
        // Looks up a new target even if the current one was not removed.
        Enemy = GameObject.FindGameObjectWithTag("Enemy");
        attacking = false;
    }
    public void FindEnemy()
    {
        Enemy = GameObject.FindGameObjectWithTag("Enemy");
    }
}
