// Stand-in for the OpenSim script engine: the LSL value types, in the forms that the compiled script uses them.
namespace OpenSim.Region.ScriptEngine.Shared
{
    public partial class LSL_Types
    {
        public struct LSLInteger
        {
            public readonly int Value;

            public LSLInteger(int value)
            {
                Value = value;
            }

            public static implicit operator int(LSLInteger i) => i.Value;

            public static LSLInteger operator -(LSLInteger i) => new LSLInteger(-i.Value);
        }

        public struct LSLString
        {
            public readonly string Text;

            public LSLString(string text)
            {
                Text = text;
            }

            public static implicit operator string(LSLString s) => s.Text;
        }

        public struct Vector3
        {
            public readonly double x, y, z;

            public Vector3(double x, double y, double z)
            {
                this.x = x;
                this.y = y;
                this.z = z;
            }
        }

        public class list
        {
            public readonly object[] Data;

            public list(params object[] data)
            {
                Data = data;
            }
        }
    }
}
