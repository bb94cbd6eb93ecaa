// Stand-in for DevExpress LookAndFeel, UserSkins and XtraReports.Security (not available here):
// plain statics that store the skin name, the bonus-skin registration and the script permission mode.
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
        public static bool Registrado { get; private set; }
        public static void Register() { Registrado = true; }
    }
}

namespace DevExpress.XtraReports.Security
{
    public enum ExecutionMode { Deny, Unrestricted }

    public class ScriptPermissionManager
    {
        public ScriptPermissionManager(ExecutionMode mode) { Mode = mode; }
        public ExecutionMode Mode { get; }
        public static ScriptPermissionManager GlobalInstance { get; set; }
    }
}
