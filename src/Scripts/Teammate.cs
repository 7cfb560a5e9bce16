using UnityEngine;

public class Teammate : MonoBehaviour //Класс для Сочлена Т. Е.
{

    public GameObject bulletPrefab; //Префаб пули, ЖзЖ
    void Start()
    {
        Invoke("ShootBullet", 2f); //Появление пули
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ShootBullet()
    {
        GameObject bullet = Instantiate(bulletPrefab); //Спавн пуль
        bullet.transform.position = this.transform.position; //Месторасположение спавна
        // Rescheduling itself gives a shot every 2 seconds, the first 2 seconds after spawn. It
        // pauses while timeScale is 0.
        Invoke("ShootBullet", 2f); //Частота выпуска (спустя 2 секунды)
    }
}
