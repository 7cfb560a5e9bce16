using UnityEngine;

public class TeamBullets : MonoBehaviour //КЛАСС для пуль Жизнь за жизнь, т.е. из сочленов Т. Е.
{
    Enemy enemy; //Цель полета пули
    public float speed; //Скорость полета пули
    Teammate teammate;
    public GameObject bulletPrefab; //Префаб пули
    public float damage; //Урон пули(от 1 жоска, у других разное количество)
    
    void Start()
    {
        enemy = FindObjectOfType<Enemy>(); //Cвязь с врагом
        teammate = FindObjectOfType<Teammate>(); //Cвязь с сочленом Т. Е.
    }

    /// <summary>
    /// Damage lands on arrival. If the target is destroyed mid-flight, the bullet turns to the next
    /// enemy.
    /// </summary>
    void Update() //Полет пули, урон по врагу и уничтожение пули после попадания
    {
        if (enemy != null)
        {
            transform.position = Vector2.MoveTowards(transform.position, enemy.transform.position, speed * Time.deltaTime);
            if (Vector2.Distance(transform.position, enemy.transform.position) < 0.2f)
            {
                // The target may already be at zero hp this frame. Its guard ignores the hit, but
                // the bullet is still removed.
                enemy.EnemyBeingAttacked(damage);
                Destroy(gameObject);
            }
        }
        else
        {
            enemy = FindObjectOfType<Enemy>();
        }
    }
}
