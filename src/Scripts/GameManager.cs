using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour //Game Manager
{
    public int playerHp; //Запасы жоски игрока
    public int playerGold; //Счётчик золота
    public int playerDamage; //Счётчик урона
    public Slider enemySlider; //Слайдер хп огромного монстра
    public Text goldText; //Место для вывода золота
    public Text damageText; //Место для вывода урона
    public GameObject[] enemies; //Массив для врагов
    public Transform spawnPoint; //Спавн врагов
    public GameObject goldPrefab; //Спавн золота
    public Text timeText; //Вывод времени игры на UI
    public int time = 30; //Сами секунды(30)

    Enemy enemy; 

    public int defeatedEnemy;
    public GameObject gameOverPanel;
    public Text enemyScoreText;

    void Start()
    {
        // timeScale is global and stays 0 after a game over, so a reloaded scene has to set it
        // back.
        Time.timeScale = 1f;
        SpawnEnemy(); //Cпавн врагов для старта
        // The first tick runs at once, so the timer shows 29 right away and ends about 29 seconds
        // later. The repeat runs on scaled time and stops while timeScale is 0.
        InvokeRepeating("TimeLeft", 0f, 1f); //Вызывание функции для вывода текста о секундах
        enemy = FindObjectOfType<Enemy>(); //Cвязь с врагом
    }

    void Update()
    {
        goldText.text = string.Format("Золото: {0}", playerGold); //Вывод количества золота в текст
        damageText.text = string.Format("Урон: {0}", playerDamage); //Вывод урона в текст 
    }

    public void GoldDropFromEnemy(int gold) //Выпадение золота врага и спавн нового врага
    {
        GameObject goldObject = Instantiate(goldPrefab);
        goldObject.transform.position = spawnPoint.position;
        // The prefab is only for show; the gold is credited on the next line.
        Destroy(goldObject, 0.6f);
        playerGold += gold;
        SpawnEnemy();
    }

    public void SpawnEnemy()
    {
        // enemies must hold at least one prefab. The integer max is excluded, so every index can
        // be picked.
        int index = Random.Range(0, enemies.Length); //Спавн врагов
        GameObject spawnEnemy = Instantiate(enemies[index]);
        spawnEnemy.transform.position = spawnPoint.position;
    }

    void TimeLeft() //Установка времени игры и вызывание панельки рестарта(gameOverPanel)
    {
        time--;
        if(time <= 0)
        {
            gameOverPanel.SetActive(true);
            timeText.text = string.Format("Осталось времени: {0}", time);
            enemyScoreText.text = string.Format("Счётчик убитых врагов: {0}", defeatedEnemy);
            Time.timeScale = 0f;
        }
        else
        {
            timeText.text = string.Format("Осталось времени: {0}", time);
        }
    }
}
