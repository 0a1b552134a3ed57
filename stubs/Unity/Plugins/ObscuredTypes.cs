// Stand-in for the Anti-Cheat Toolkit's obscured types (CodeStage.AntiCheat.ObscuredTypes): ObscuredInt and
// ObscuredBool keep their value XORed with a random key, so it never sits in memory as is.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt : IEquatable<ObscuredInt>
	{
		static readonly Random random = new Random ();
		readonly int key, hidden;

		ObscuredInt (int value)
		{
			lock (random) key = random.Next (int.MinValue, int.MaxValue);
			hidden = value ^ key;
		}

		int Value { get { return hidden ^ key; } }

		public static implicit operator ObscuredInt (int value) { return new ObscuredInt (value); }
		public static implicit operator int (ObscuredInt value) { return value.Value; }
		public static ObscuredInt operator ++ (ObscuredInt value) { return new ObscuredInt (value.Value + 1); }
		public static bool operator == (ObscuredInt a, ObscuredInt b) { return a.Value == b.Value; }
		public static bool operator != (ObscuredInt a, ObscuredInt b) { return a.Value != b.Value; }

		public bool Equals (ObscuredInt other) { return Value == other.Value; }
		public override bool Equals (object obj) { return obj is ObscuredInt o ? Equals (o) : obj is int i && Value == i; }
		public override int GetHashCode () { return Value.GetHashCode (); }
		public override string ToString () { return Value.ToString (); }
	}

	public struct ObscuredBool : IEquatable<ObscuredBool>
	{
		static readonly Random random = new Random ();
		readonly byte key, hidden;

		ObscuredBool (bool value)
		{
			lock (random) key = (byte)random.Next (1, 256);
			hidden = (byte)((value ? 1 : 0) ^ key);
		}

		// A default ObscuredBool (key 0, hidden 0) reads false, as a default bool does.
		bool Value { get { return (hidden ^ key) != 0; } }

		public static implicit operator ObscuredBool (bool value) { return new ObscuredBool (value); }
		public static implicit operator bool (ObscuredBool value) { return value.Value; }
		public static bool operator == (ObscuredBool a, ObscuredBool b) { return a.Value == b.Value; }
		public static bool operator != (ObscuredBool a, ObscuredBool b) { return a.Value != b.Value; }

		public bool Equals (ObscuredBool other) { return Value == other.Value; }
		public override bool Equals (object obj) { return obj is ObscuredBool o ? Equals (o) : obj is bool b && Value == b; }
		public override int GetHashCode () { return Value.GetHashCode (); }
		public override string ToString () { return Value.ToString (); }
	}
}
