/*
 * Animates three loading images while the object is enabled. Every second LActive shows l, hides
 * l1 and starts a chain of Invokes: l1 shows after 0.8 s, l2 shows 0.4 s later, l2 hides after 0.6
 * s more, and l1 hides after a further 0.8 s. OnDisable cancels every pending call.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadindText : MonoBehaviour
{
    public Image l;
    public Image l1;
    public Image l2;


    // Use this for initialization
    void OnEnable()
    {
        InvokeRepeating("LActive", 0.5f, 1f);

    }

    void OnDisable()
    {
        CancelInvoke();
    }

    void LActive()
    {
        l.enabled = true;
        l1.enabled = false;
        Invoke("L1Active", 0.8f);

    }
    void L1Active()
    {
        l2.enabled = false;
        Invoke("L2Active", 0.4f);
        l1.enabled = true;
    }
    void L2Active()
    {
        Invoke("BothDeActive", 0.6f);
        l2.enabled = true;
    }
    void BothDeActive()
    {
        l2.enabled = false;
        Invoke("L2DeActive", 0.8f);
    }
    void L2DeActive()
    {
        l1.enabled = false;
    }
    void LDeActive()
    {
        l.enabled = false;
    }

}
