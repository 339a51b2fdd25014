namespace Right_Click_Editor
{
    /// <summary>
    ///     Cascading context menu model.
    /// </summary>
    public class CascadingMenu
    {
        #region Fields

        /// <summary>
        ///     Name of cascading menu.
        /// </summary>
        public string CascadingMenuName;

        /// <summary>
        ///     File extension.
        /// </summary>
        public string ExtName;

        /// <summary>
        ///     Items for cascading menu.
        /// </summary>
        public MenuItems[] Items;

        #endregion
    }

    /// <summary>
    ///     ShellExt model.
    /// </summary>
    public class ShellExt
    {
        #region Fields

        /// <summary>
        ///     Name of a context menu.
        /// </summary>
        public string Name;

        /// <summary>
        ///     Extension name of a context menu item.
        /// </summary>
        public string ExtName;

        /// <summary>
        ///     Type of a context menu item.
        /// </summary>
        public string FileType;

        /// <summary>
        ///     Not a mandatory.
        /// </summary>
        public string TypeDescription;

        /// <summary>
        ///     Extension for Context Menu in RegEdit.
        /// </summary>
        public string CLSID;

        /// <summary>
        ///     Constant = ContextMenuHandlers.
        /// </summary>
        public string KeyName;

        #endregion
    }
}
