/*
 * Plain data holders: a cascadingMenu keeps an array of menuItems.
 */
using System;

namespace Right_Click_Editor
{
    public class menuItems
    {
        public String keyName = null;
        public String menuName = null;
    }

    public class cascadingMenu
    {
        public String cascadingMenuName = null;
        public String extName = null;
        /// <summary>
        /// Starts null; nothing here creates it.
        /// </summary>
        public menuItems[] items;
    }
}
