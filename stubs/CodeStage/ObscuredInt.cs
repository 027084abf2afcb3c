// Stand-in for the anti-cheat library's ObscuredInt: an int kept hidden in memory (stored XOR a
// random key), converting both ways.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        static readonly System.Random keys = new System.Random();
        readonly int key, hidden;

        ObscuredInt(int value)
        {
            key = keys.Next(1, int.MaxValue);
            hidden = value ^ key;
        }

        int Value { get { return hidden ^ key; } }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.Value; }
        public static ObscuredInt operator ++(ObscuredInt value) { return value.Value + 1; }
        public static ObscuredInt operator --(ObscuredInt value) { return value.Value - 1; }
        public override string ToString() { return Value.ToString(); }
    }
}
