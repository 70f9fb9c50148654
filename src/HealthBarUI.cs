/*
 * Sizes three UI bars in whole-heart widths, where two health points make one heart. The base bar
 * shows capacity and the full bar the whole hearts, and the half bar is one heart longer than the
 * full bar when health is odd.
 */
using UnityEngine;

public class HealthBarUI : MonoBehaviour {

    int MaxRectLength = 0;
    int HalfRectLength = 0;
    int FullRectLength = 0;
    int CurrentHealth = 0;

    public GameObject m_BaseHeartRect;
    public GameObject m_HalfHeartRect;
    public GameObject m_FullHeartRect;
    public int HeartSize = 64;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    
    public void SetMaxHeartAmount(int heartAmount)
    {
        // Integer division drops the last point of an odd heartAmount; PlayerHealth rounds
        // maxHealth up to even first. For example, 6 with HeartSize 64 gives 192.
        MaxRectLength = (heartAmount / 2) * HeartSize;
        m_BaseHeartRect.GetComponent<RectTransform>().sizeDelta = new Vector2(MaxRectLength, HeartSize);
    }

    public void UpdateHealth(int healthAmount)
    {
        CurrentHealth = healthAmount;
        int fullHearts = healthAmount / 2;
        FullRectLength = fullHearts * HeartSize;
        if (CurrentHealth % 2 != 0)
        {
            // For health 5: fullHearts is 2, the full bar is 128 and the half bar is 192.
            HalfRectLength = fullHearts * HeartSize + HeartSize;
        }
        else
        {
            HalfRectLength = FullRectLength;
        }

        m_HalfHeartRect.GetComponent<RectTransform>().sizeDelta = new Vector2(HalfRectLength, HeartSize);
        m_FullHeartRect.GetComponent<RectTransform>().sizeDelta = new Vector2(FullRectLength, HeartSize);

    }
}
