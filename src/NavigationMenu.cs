/*
 * Builds and runs a gamepad island menu with one button for each island in the renderer's list,
 * followed by a final cancel button. Show saves the menu's resting position on its first call,
 * slides the menu in with MenuManager, and then calls Refresh to rebuild the buttons. Pressing any
 * button calls TryNavigate, which slides the menu out to the left and then shows the navigation
 * button again. If the pressed row is an island, it also opens that island's building icon. Close
 * slides the menu out without choosing an island.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NavigationMenu : MonoBehaviour
{
    public GameObject navigationPrefab;
    public RectTransform targetParent;

    public GamepadMultiRowMenu menu;

    /// <summary>
    /// Set by the first button press so that more presses during the close animation are ignored.
    /// Show clears it, and so does the end of the open animation.
    /// </summary>
    public bool actionTaken;

    bool basePosSet;
    /// <summary>
    /// Taken once, on the first Show, so that later offsets of 250 px to the left start from the
    /// resting position and not from a position reached partway through a tween.
    /// </summary>
    Vector2 basePos;

    IslandRenderer iRenderer;
    GameObject navBtn;

    public void Refresh()
    {
        menu.ClearButtons(true, true);

        // Each island's row index is its list index. The label comes from the building icon, which
        // is searched for among the island's children, inactive ones included.
        for (int i = 0; i < iRenderer.islandList.Count; i++)
        {
            var inst = IxnenexPoolManager.Create(navigationPrefab, Vector3.zero, Quaternion.identity);
            inst.transform.SetParent(targetParent);
            menu.Add(inst.GetComponent<Selectable>(), i);
            var icon = iRenderer.islandList[i].GetComponentInChildren<BuildingInteractionIcon>(true);
            inst.GetComponentInChildren<TextMeshProUGUI>().text = TranslationHandler.Translate(icon.islandTile.buildingType);
            inst.GetComponent<MultirowMenuButton>().buttonPressed = TryNavigate;
            inst.transform.localScale = Vector3.one;
        }
        {
            // The cancel button takes index islandList.Count, one past the last island, and
            // TryNavigate reads that index as choosing no island.
            var inst = IxnenexPoolManager.Create(navigationPrefab, Vector3.zero, Quaternion.identity);
            inst.transform.SetParent(targetParent);
            inst.transform.localScale = Vector3.one;
            menu.Add(inst.GetComponent<Selectable>(), iRenderer.islandList.Count);
            inst.GetComponentInChildren<TextMeshProUGUI>().text = TranslationHandler.Translate("cancel_interaction");
            inst.GetComponent<MultirowMenuButton>().buttonPressed = TryNavigate;
        }
    }

    public void TryNavigate(int x, int y)
    {
        if (!actionTaken)
        {
            actionTaken = true;
            MenuManager.CloseWithOverlay(gameObject, menu.gameObject, menu, basePos - new Vector2(250, 0), new MenuManager.OnActionCallback(
                  () =>
                  {
                      navBtn.gameObject.SetActive(true);
                      // With three islands, rows 0 to 2 open that island's icon and row 3 is
                      // cancel. Cancel also uses a longer close delay, .33 s against .15 s.
                      if (y < iRenderer.islandList.Count)
                      {
                          var icon = iRenderer.islandList[y].GetComponentInChildren<BuildingInteractionIcon>(true);
                          if(icon.enabled)
                            icon.OnMouseDown();
                      }
                  }), y < iRenderer.islandList.Count ? .15f : .33f, true, true);
        }
    }

    public void Close()
    {
        MenuManager.CloseWithOverlay(gameObject, menu.gameObject, menu, basePos - new Vector2(250, 0), new MenuManager.OnActionCallback(
                  () =>
                  {
                      navBtn.gameObject.SetActive(true);
                  }), .33f, true, true);
    }

    public void Show(IslandRenderer _renderer, GameObject _navBtn)
    {
        MusicHolder.instance.PlayButtonConfirm();
        LocalMapScene.instance.StopDockingAnimation();
        actionTaken = false;
        navBtn = _navBtn;
        if (!basePosSet)
        {
            basePosSet = true;
            basePos = (menu.transform as RectTransform).anchoredPosition;
        }
        iRenderer = _renderer;
        // Kept hidden until the open animation ends, where it is scaled back up and moved onto the
        // current selection.
        menu.selectionIndicator.transform.localScale = Vector3.zero;

        MenuManager.OpenWithOverlay(gameObject, menu.gameObject, menu, basePos+new Vector2(-250,0), new MenuManager.OnActionCallback(() =>
        {
            menu.selectionIndicator.transform.localScale = Vector3.one;
            menu.RefreshIndicator();
            actionTaken = false;
        }), basePos, true, true);

        Refresh();
    }
}
