using UnityEngine;

public class PlayerHealth : MonoBehaviour {
    public int startHealth;
    public int maxHealth;
    HealthBarUI healthBar;
    int currentHealth;
    // Use this for initialization
    void Start () {
        healthBar = GameObject.Find("HealthCanvas").GetComponent<HealthBarUI>();


        //this makes sure we have even amount of life and if maxhealth is odd it adds one.
        if(maxHealth % 2 != 0)
        {
            // Max is rounded up to a whole number of hearts.
            maxHealth++;
        }

        // Start is capped at max, e.g. a max of 7 becomes 8 and a start of 10 becomes 8.
        if(startHealth <= maxHealth)
        {
            currentHealth = startHealth;
        }
        else currentHealth = maxHealth;

        healthBar.SetMaxHeartAmount(maxHealth);
        healthBar.UpdateHealth(currentHealth);
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    public void AddHealth(int amount)
    {
        //if amount is negative it will deal damage.
        currentHealth += amount;
        // Only the upper bound is clamped. Negative amounts lower health freely.
        if(currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
        }
        healthBar.UpdateHealth(currentHealth);
    }

    public int GetCurrentHealth()
    {
        return currentHealth;
    }
}
