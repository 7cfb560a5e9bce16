using UnityEngine;

public class Hero : MonoBehaviour //Героиня, то есть я
{
    public GameObject electroBallPrefab; //Префаб электрошарика
    public Transform electroBallSpawnPoint; //Место спавна электрошарика
    void Start()
    {
        
    }
    void Update()
    {
        
    }

    /// <summary>
    /// The ball is only for show and damage comes from the caller. This object needs an Animator.
    /// </summary>
    public void Attack()
    {
        GameObject electroBall = Instantiate(electroBallPrefab); //Спавн
        electroBall.transform.position = electroBallSpawnPoint.position; //Месторасположение спавна
        GetComponent<Animator>().SetTrigger("SetHeroAttack"); //Анимация атаки
    }
}
