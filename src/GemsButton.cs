/*
 * Forwards the three purchase buttons to the matching medal purchase calls on the shared
 * AIPManager instance.
 */
using UnityEngine.Purchasing;
using UnityEngine;

public class GemsButton : MonoBehaviour
{
    public void Buy20()
    {
        AIPManager.Instance.BuyMedal20();
    }

    public void Buy120()
    {
        AIPManager.Instance.BuyMedal120();
    }

    public void Buy300()
    {
        AIPManager.Instance.BuyMedal300();
    }

	
}
