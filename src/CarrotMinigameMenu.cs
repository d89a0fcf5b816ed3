/*
 * Shows one colored choice button per given color in a gamepad menu and forwards the pressed
 * button's column to a registerer, but only while the menu is enabled. Awake stores the instance
 * in the static carrotMenu field, so callers must run after Awake. Show first returns the earlier
 * buttons to the pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarrotMinigameMenu : MonoBehaviour
{
    public interface ButtonPressRegisterer
    {
        void RegisterInput(int num);
        void CancelInput();
    }

    public static CarrotMinigameMenu carrotMenu;

    public GamepadMultiRowMenu choiceMenu;
    public GameObject choicePrefab;

    void Awake()
    {
        carrotMenu = this;
    }

    public void Show(Color[] colors, ButtonPressRegisterer registerer)
    {
        gameObject.SetActive(true);
        choiceMenu.ClearButtons(true, true);
        for (int i = 0; i < colors.Length; i++)
        {
            var inst = IxnenexPoolManager.Create(choicePrefab, Vector3.zero, Quaternion.identity);
            inst.transform.SetParent(choiceMenu.transform);
            inst.GetComponent<Image>().color = colors[i];
            choiceMenu.Add(inst.GetComponent<Selectable>(), 0);
            // Every choice goes into row 0, so x is its column and equals the color index i.
            inst.GetComponent<MultirowMenuButton>().buttonPressed = (x, y) =>
            {
                if (choiceMenu.enabled)
                    registerer.RegisterInput(x);
            };
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void EnableInput()
    {
        choiceMenu.enabled = true;
    }

    public void DisableInput()
    {
        choiceMenu.enabled = false;
    }
}
