/*
 * Tracks hit points and shrinks a health fill image by damage/100 per hit, logging a message once
 * hp reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageManager : MonoBehaviour {

    public int hp = 100;
    public int damagePerHit = 20;
    public Image healthFillImage;
	
    private void Sart()
    {
        healthFillImage.fillAmount = 0.0f;
    }

    /// <summary>
    /// Hits are ignored once hp is zero or below; for example, 20 damage from 100 leaves 80 and
    /// lowers the fill by 0.2.
    /// </summary>
    void ApplyDamage(int damage)
    {
        if (hp <= 0)
        {
            return;
        }
        else
        {
            hp = hp - damage;
            if (healthFillImage.fillAmount > 0f)
            {
                healthFillImage.fillAmount = healthFillImage.fillAmount - (damage/100f);
            }

            if (hp <= 0)
            {
                Dead();
            }
        }
    }

    void Dead()
    {
        if (healthFillImage.fillAmount < 0f)
        {
            healthFillImage.fillAmount = 0.0f;
        }

        Debug.Log("Enemy is dead now..");
    }
}
