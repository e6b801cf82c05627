/*
 * Shows only the child object that belongs to the current level. Start fills levels from the first
 * levels.Length children. Update then activates the child at levelId minus one every frame and
 * hides the rest, so level 2 shows child 1.
 */
using UnityEngine;

public class LevelActivation : MonoBehaviour
{
    public GameObject[] levels;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i] = gameObject.transform.GetChild(i).gameObject;
        }
    }

    // Update is called once per frame
    void Update()
    {

        for (int i = 0; i < levels.Length; i++)
        {
            if (i == StaticVariables.levelId-1)
            {
                levels[i].SetActive(true);
            }
            else
            {
                levels[i].SetActive(false);
            }
        }
    }
}
