/*
 * Every frame, shows the price of the selected character id and stores it in
 * StaticVariables.CharacterPrice. The price is 200 for id 1, rising by 100 up to 700 for id 6. For
 * id 0 or any other id, both the label and CharacterPrice keep their last values.
 */
using UnityEngine;
using UnityEngine.UI;

public class PriceChange : MonoBehaviour
{
    public Text Price;

    // Use this for initialization
    void Start ()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        switch(StaticVariables.CharachterId)
        {
            case 1:
                Price.text = "PRICE: 200 $";
                StaticVariables.CharacterPrice = 200;
                break;

            case 2:
                Price.text = "PRICE: 300 $";
                StaticVariables.CharacterPrice = 300;
                break;

            case 3:
                Price.text = "PRICE: 400 $";
                StaticVariables.CharacterPrice = 400;
                break;

            case 4:
                Price.text = "PRICE: 500 $";
                StaticVariables.CharacterPrice = 500;
                break;

            case 5:
                Price.text = "PRICE: 600 $";
                StaticVariables.CharacterPrice = 600;
                break;

            case 6:
                Price.text = "PRICE: 700 $";
                StaticVariables.CharacterPrice = 700;
                break;

        }



    }
}
