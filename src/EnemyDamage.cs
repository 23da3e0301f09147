using UnityEngine;
using UnityEngine.UI;

public class EnemyDamage : MonoBehaviour
{
    public Image healthFillImage;
    public int hp = 100;
    public int damagePerHit = 20;
    public GameObject smoke;

    GamePlayManager gamePlayManager;

    // Start is called before the first frame update
    void Start()
    {
        gamePlayManager = FindObjectOfType<GamePlayManager>();
        healthFillImage.fillAmount = 0; //Sets health bar to null
    }

    private void OnTriggerEnter(Collider other) //Check if player bumps into enemy
    {
        if (other.tag == "Player")
        {
            ApplyDamage(damagePerHit); //Passing damage per hit value to the ApplyDamage function
        }
    }

    void ApplyDamage(int damage)
    {
        if (hp <= 0)
            return;

        hp -= damage;

        if (healthFillImage.fillAmount >= 0f)
        {
            // The bar shows damage taken: each 20-point hit adds 0.2, so five hits fill it.
            healthFillImage.fillAmount += damage / 100f;
        }

        // Smoke needs hp to land exactly on 20, which is the fourth hit with 100 hp and 20 damage
        // per hit.
        if (hp == 20)
        {
            //Enable smoke
            smoke.SetActive(true);
        }
        else if (hp <= 0)
        {
            //Enemy gets destroyed
            gameObject.GetComponent<BoxCollider>().isTrigger = false;

            Time.timeScale = 0.2f;
            // Invoke counts scaled time, so at 0.2 time scale this 1-second delay lasts about 5
            // real seconds.
            Invoke("DisableEnemyCar", 1.0f);
            Dead();
        }
    }

    void Dead()
    {
        if (healthFillImage.fillAmount < 0)
        {
            healthFillImage.fillAmount = 0; //Sets health bar to null
        }
        gamePlayManager.EnemiesCounter();
        
    }

    void DisableEnemyCar()
    {
        Time.timeScale = 1.0f;
        this.gameObject.transform.GetComponentInParent<MapMarker>().isActive = false;
        gameObject.transform.GetComponentInParent<Rigidbody>().gameObject.SetActive(false);
    }
}
