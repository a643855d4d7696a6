using UnityEngine;

namespace Navigation
{
    /// <summary>
    /// Settings of the navigation views, such as the navigation camera's background colour.
    /// </summary>
    public class NavigationConfig
    {
        private static NavigationConfig instance;

        public Color CameraColor = new Color(0, 0, 0);

        public static NavigationConfig Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NavigationConfig();
                }
                return instance;
            }
        }
    }
}
