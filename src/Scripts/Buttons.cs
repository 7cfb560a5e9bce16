using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour //Для кнопок
{
    GameManager gm;
    public float damageAdd; //Урон для покупки атаки 
    public float goldCost; //Начальная цена иконки-покупки

    public Text buttonAddCostText; //Место для вывода текста цены иконки-покупки

    public GameObject friendPrefab; //Префаб для спавна друзей 
    Hero hero; //То, что бы знать, где будет спавниться друг
    void Start()
    {
        gm = FindObjectOfType<GameManager>(); //Cвязь с Game manager
        hero = FindObjectOfType<Hero>(); //Cвязь с Hero
    }
    void Update()
    {
        buttonAddCostText.text = Mathf.Round(goldCost).ToString();
    }
    public void AttackAdd() //Кнопка для покупки атаки
    {
        // goldCost keeps its fraction while gold is a whole number, so this check needs the full
        // cost, but the charge below drops the fraction.
        if(gm.playerGold >= goldCost)
        {
            gm.playerDamage += (int)damageAdd; //Увеличение урона
            gm.playerGold -= (int)goldCost; //Уменьшения количества золота
            // The price grows by a quarter: 10, 12.5, 15.625. Each button keeps its own goldCost,
            // so prices rise separately.
            goldCost += goldCost / 4; //Увеличение цены покупки
        }
    }

    public void SpawnTeam() //Кнопка для покупки друзей
    {
        if(gm.playerGold >= goldCost)
        {

            gm.playerGold -= (int)goldCost; //Уменьшения количества золота
            // The price grows by half: 10, 15, 22.5.
            goldCost += goldCost / 2; //Увеличение цены покупки
            GameObject addFriend = Instantiate(friendPrefab); //Спавн друга
            // Integer Random.Range excludes its max, so the x offset is -2 to 1 and the y offset
            // is 2 or 3.
            addFriend.transform.position = new Vector2(hero.transform.position.x + Random.Range(-2, 2), hero.transform.position.y + Random.Range(2, 4)); //Место спавна
        }
    }

    public void Restart() //Кнопка рестарта
    {
        SceneManager.LoadScene(SceneManager.GetSceneAt(0).name); //Загрузка первой сцены в игре
    }
    public void Exit() //Кнопка выхода из игры
    {
        Application.Quit();
    }

    public void AddTime() //Кнопка покупки времени
    {
        if(gm.playerGold >= goldCost)
        {
            gm.playerGold -= (int)goldCost; //Уменьшения количества золота
            goldCost += goldCost / 2; //Увеличение цены покупки
            gm.time += 10; //Добавление времени
        } 
    }
}
