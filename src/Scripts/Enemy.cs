using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float enemyHp; //Запасы жоски врагов
    GameManager gm;
    public int enemyMaxHp; //Максимальный запас хп у врагов
    Animator animator;
    Hero hero;
    public int goldDrop; //Сколько золота выпадает с врага
    // Start is called before the first frame update
    void Start()
    {
        enemyHp = enemyMaxHp; //Максимальное хп
        gm = FindObjectOfType<GameManager>(); //Cвязь с Game Manager
        gm.enemySlider.maxValue = enemyMaxHp; //Присвоение для стартового значение на слайдере от максимального запаса жизни
        gm.enemySlider.value = enemyHp;
        animator = GetComponent<Animator>();
        hero = FindObjectOfType<Hero>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Click damage lands at once, before the ball from Hero arrives.
    /// </summary>
    private void OnMouseDown() //Cвязь для атаки любых врагов
    {
        hero.Attack();
        EnemyBeingAttacked(gm.playerDamage); //Атака по врагу
    }

    public void EnemyBeingAttacked(float damage) //Атака  и уничтожение любого врага
    {
        // Destroy takes effect at the end of the frame, so later hits in the same frame must not
        // count the kill, the gold or the replacement again.
        if(enemyHp <= 0) //Враг уже убит и ждёт уничтожения
        {
            return;
        }
        animator.SetTrigger("SetDamage"); //Анимация урона
        enemyHp -= damage; //Вычитание урона из хп врага
        gm.enemySlider.value = enemyHp; //Слайдер хп врага
        if(enemyHp <= 0) //Убийство врага и спавн новых
        {
            gm.defeatedEnemy += 1;
            // This call also spawns the next enemy, so each kill brings exactly one replacement.
            gm.GoldDropFromEnemy(goldDrop); //Выпадение золота
            Destroy(gameObject); //Уничтожение 
        }
    }

}
