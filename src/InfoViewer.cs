/*
 * Fills the date profile panel for the current level. The photo is chosen by
 * StaticVariables.DateId, and the level number is padded to two digits through
 * GameManager.Instance. A switch on levelId then writes the profile's name, age and gender and,
 * only while StaticVariables.ParkingCounter is 0, the objective text. A levelId outside 1 to 8
 * leaves every text field as it was in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoViewer : MonoBehaviour
{
    public Text Name, Age, Gender, ObjectiveText,LevelNo;

    /// <summary>
    /// Indexed by date id, and GameManager.Start assigns date ids 0 through 7, so this array needs
    /// eight sprites in that order.
    /// </summary>
    public Sprite[] Photos;

    public Image Photo;
    // Use this for initialization
    void Start()
    {
        Photo.sprite = Photos[StaticVariables.DateId];

        // Level 4 shows "04". Reading Instance here also finds and caches the GameManager if
        // nothing has done so yet.
        LevelNo.text = GameManager.Instance.ToDualDigit(StaticVariables.levelId);

        // Each case writes the fixed profile for its level. The objective line is written only
        // when ParkingCounter is 0; otherwise the ObjectiveText keeps whatever text it already
        // holds.
        switch (StaticVariables.levelId)
        {
            case 1:
                Name.text = "Sophia Jayden";
                Age.text = "27";
                Gender.text = "Female";
                if (StaticVariables.ParkingCounter == 0)
                {
                    ObjectiveText.text = "Hi, Welcome to the Blind Date.. Here is the Profile of Sophia Jayden, She Wants to See You... Go & Pick Her From Her Home!";
                }
                break;

            case 2:
                Name.text = "Emma William";
                Age.text = "25";
                Gender.text = "Female";
                if (StaticVariables.ParkingCounter == 0)
                {
                    ObjectiveText.text = "Hi, Welcome to the Blind Date.. Here is the Profile of Emma William, She Wants to See You... Go & Pick Her From Her Home!";
                }
                break;

            case 3:
                Name.text = "Ethan LucLucas";
                Age.text = "27";
                Gender.text = "Male";
                if (StaticVariables.ParkingCounter == 0)
                {
                    ObjectiveText.text = "Hi, Welcome to the Blind Date.. Here is the Profile of Ethan LucLucas, He Wants to See You... Go & Pick Him!";
                }
                break;

            case 4:
                Name.text = "James Charles";
                Age.text = "28";
                Gender.text = "Male";
                if (StaticVariables.ParkingCounter == 0)
                {
                    ObjectiveText.text = "Hi, Welcome to the Blind Date.. Here is the Profile of James Charles, He Wants to See You... Go & Pick Him!";
                }
                break;
            case 5:
                Name.text = "Lily Liam";
                Age.text = "24";
                Gender.text = "Female";
                if (StaticVariables.ParkingCounter == 0)
                {
                    ObjectiveText.text = "Hi, Welcome to the Blind Date.. Here is the Profile of Lily Liam, She Wants to See You... Go & Pick Her!";
                }
                break;

            case 6:
                Name.text = "David Elijah";
                Age.text = "29";
                Gender.text = "Male";
                if (StaticVariables.ParkingCounter == 0)
                {
                    ObjectiveText.text = "Hi, Welcome to the Blind Date.. Here is the Profile of David Elijah, He Wants to See You... Go & Pick Him!";
                }
                break;

            case 7:
                Name.text = "Gabriel Logan";
                Age.text = "28";
                Gender.text = "Male";
                if (StaticVariables.ParkingCounter == 0)
                {
                    ObjectiveText.text = "Hi, Welcome to the Blind Date.. Here is the Profile of Gabriel Logan Who Wants to See You... Go & Pick Him!";
                }
                break;

            case 8:
                Name.text = "Ava James";
                Age.text = "23";
                Gender.text = "Female";
                if (StaticVariables.ParkingCounter == 0)
                {
                    ObjectiveText.text = "Hi, Welcome to the Blind Date.. Here is the Profile of Ava James Who Wants to See You... Go & Pick Her!";
                }
                break;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
