using UnityEngine;
using UnityEngine.UI;

public class OpacityChange : MonoBehaviour
{
    public float TransperancyRate;
    public GameObject bg;

    // Use this for initialization
    void Start ()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       // Reapplied on every frame, so changes to TransperancyRate show up at once.
       bg.GetComponent<Image>().SetTransparency(TransperancyRate);

    }
}
