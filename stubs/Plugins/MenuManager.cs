// Stand-in for the One Minute GUI plug-in's MenuManager (beffio.OneMinuteGUI): a small working replacement.
using UnityEngine;

namespace beffio.OneMinuteGUI
{
    /// <summary>
    /// Shows one menu at a time.
    /// </summary>
    public class MenuManager : MonoBehaviour
    {
        // The menu shown at start (set in the Inspector), then the one last shown.
        public GameObject currentMenu;

        public void GoToMenu(GameObject menu)
        {
            if (currentMenu != null)
            {
                currentMenu.SetActive(false);
            }
            menu.SetActive(true);
            currentMenu = menu;
        }
    }
}
