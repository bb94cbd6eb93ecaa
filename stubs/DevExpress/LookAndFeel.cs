// Stand-in for DevExpress LookAndFeel, UserSkins and XtraReports.Security (not available here):
// the skin name is stored; registering bonus skins and script permissions have no effect here.
namespace DevExpress.LookAndFeel
{
    public static class SkinStyle
    {
        public const string Office2019Colorful = "Office 2019 Colorful";
    }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string ActiveSkinName { get; private set; } = "";
        public void SetSkinStyle(string skinName) { ActiveSkinName = skinName ?? ""; }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}

namespace DevExpress.XtraReports.Security
{
    public enum ExecutionMode { Deny, Unrestricted }

    public class ScriptPermissionManager
    {
        public ScriptPermissionManager(ExecutionMode mode) { }
        public static ScriptPermissionManager GlobalInstance { get; set; }
    }
}
