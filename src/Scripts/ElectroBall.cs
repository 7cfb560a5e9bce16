using UnityEngine;

public class ElectroBall : MonoBehaviour //Для электрошарика
{
    Enemy enemy; //Цель полета шарика

    [SerializeField]
    float speed; //Скорость полета шарика
    void Start()
    {
        enemy = FindObjectOfType<Enemy>(); //Cвязь с врагом
    }

    /// <summary>
    /// The ball only shows the hit and never damages the enemy, since the click already did. With
    /// no enemy it stays in place and searches every frame.
    /// </summary>
    void Update()
    {
        if(enemy != null) //Если враг существует
        {
            transform.position = Vector2.MoveTowards(transform.position, enemy.transform.position, speed * Time.deltaTime); //Полет шарика к врагу
            if (Vector2.Distance(transform.position, enemy.transform.position) < 0.2f)
            {
                Destroy(gameObject); //Уничтожение шарика после попадания 
            } 
        }
        else //Иначе, если врагов нет, что бы искал новых
        {
            enemy = FindObjectOfType<Enemy>();
        }
    }
}
