// A small stand-in for Boo's runtime (Boo.Lang.Runtime), which NuGet doesn't serve: only the two
// services that the scripts converted from Boo and UnityScript call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Joins the two values as text.</summary>
        public static string op_Addition(object a, object b) => "" + a + b;

        /// <summary>The value's truth: false for null, false, zero and the empty string.</summary>
        public static bool ToBool(object value) => value switch
        {
            null => false,
            bool b => b,
            string s => s.Length > 0,
            System.IConvertible n => n.ToDouble(null) != 0,
            _ => true,
        };
    }
}
