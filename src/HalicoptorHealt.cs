/*
 * Tracks a health bar for the helicopter, which is active only in level 8. Other code sets the
 * static value flag on a hit. Update then shrinks the fill and clears the flag. When the fill is
 * below 0.08, it hides the bar and enables the ExplosiveObject component and the parent's
 * CreateExplosion component. HealthBar is a static copy of the fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class HalicoptorHealt : MonoBehaviour
{

    public static bool value;
    private int lvl = -1;
    public GameObject Health_canvas;
    public static float HealthBar = 0;
    public Image health;
    // Use this for initialization
    void Start()
    {
        lvl = PlayerPrefs.GetInt("current");
        HealthBar = health.fillAmount = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        if (lvl != 8)
            return;

        if (value == true)
        {
            Health_canvas.SetActive(true);
            if (health.fillAmount >= 0.08)
            {
                value = false;
                // Each hit removes fill × 10 × deltaTime. At 60 fps that is about a sixth of the
                // current fill, so 1.0 drops to about 0.83.
                health.fillAmount -= health.fillAmount * 10 * Time.deltaTime;
                HealthBar = health.fillAmount;
            }
            else
            {
                value = false;
                Health_canvas.SetActive(false);
                gameObject.GetComponent<ExplosiveObject>().enabled = true;
                gameObject.GetComponentInParent<CreateExplosion>().enabled = true;
            }
        }

    }
    public void ApplyDamage(float amount)
    {

        Health_canvas.SetActive(true);
        Debug.Break();
        if (health.fillAmount > 0)
            health.fillAmount -= amount / 1000;
        else
        {
            health.fillAmount = 0;
            gameObject.GetComponent<ExplosiveObject>().enabled = true;
            gameObject.GetComponent<CreateExplosion>().enabled = true;
            Health_canvas.SetActive(false);
        }
    }
}
