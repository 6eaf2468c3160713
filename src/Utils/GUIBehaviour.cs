using UnityEngine;
using UnityEngine.UIElements;

namespace Utils
{
    public class GUIBehaviour : MonoBehaviour
    {
        private bool _displayed = true;
        [SerializeField] protected UIDocument panel;

        /// <summary>
        /// Skips work when the state is unchanged, since it runs every frame.
        /// </summary>
        protected void SetDisplayed(bool shouldDisplay)
        {
            if (shouldDisplay == _displayed)
                return;

            // A disabled document has no root element: it is enabled before the style is set.
            if (shouldDisplay)
                panel.enabled = true;
            panel.rootVisualElement.style.display = shouldDisplay ? DisplayStyle.Flex : DisplayStyle.None;
            panel.enabled = shouldDisplay;
            // Requires an EventSystem on the same object as the panel; it is toggled with the
            // display.
            panel.GetComponent<EventSystem>().enabled = shouldDisplay;

            _displayed = shouldDisplay;
        }
    }
}
