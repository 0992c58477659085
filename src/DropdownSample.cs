/*
 * Writes the chosen option indices of two TMP dropdowns into a label when a button is clicked, or
 * an error if the placeholder dropdown has nothing chosen.
 */
using UnityEngine;
using TMPro;

public class DropdownSample : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text;

    [SerializeField]
    private TMP_Dropdown dropdownWithoutPlaceholder;

    [SerializeField]
    private TMP_Dropdown dropdownWithPlaceholder;

    /// <summary>
    /// Method to update selection status text.
    /// </summary>
    public void OnButtonClick()
    {
        // Only the placeholder dropdown is tested: a value of -1 there means no option is
        // selected.
        text.text = dropdownWithPlaceholder.value > -1 ? "Selected values:\n"
            + dropdownWithoutPlaceholder.value.ToString() + " - "
            + dropdownWithPlaceholder.value.ToString() :
            "Error: Please make a selection";
    }
}
