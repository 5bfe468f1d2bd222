/*
 * Four small enums, each with its first member explicitly zero, the default.
 */
using UnityEngine;


namespace VectorScript {
	public enum Brightness {
		Fog = 0,
		None
	}

	public enum Joins {
		Fill = 0,
		Weld,
		None
	}

	public enum LineType{
		Continuous = 0,
		Discrete
	}

	public enum Visibility {
		Dynamic = 0,
		Static,
		Always,
		None
	}
}
