/*
 * Pairs a menu entry's key name with its display name.
 */
namespace Right_Click_Editor
{
    public class MenuItems
    {
        public string KeyName;
        public string MenuName;
    }
}
