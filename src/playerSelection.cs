/*
 * Shows one child of this object as the chosen character and stores its index statically for
 * Stone1 to read in the game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerSelection : MonoBehaviour
{
    [SerializeField] private Button previousButton;
    [SerializeField] private Button nextButton;
    private int currentskin;
    public static int IndexCharacter;

    private void Awake()
    {
        SelecSkin(0);

    }



    private void SelecSkin(int _index)
    {
        previousButton.interactable = (_index != 0);
        // Disabling previous at index 0 and next at the last child keeps ChangeSkin from stepping
        // outside the children; with 10 children, next turns off at 9.
        nextButton.interactable = (_index != transform.childCount - 1);

        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == _index);
        }
        IndexCharacter = _index;

        Debug.Log(_index);


    }

    public void ChangeSkin(int _change)
    {
        currentskin += _change;

        SelecSkin(currentskin);
    }
}
