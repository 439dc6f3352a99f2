namespace HutongGames.PlayMaker.Ecosystem.Utils
{
	/// <summary>
	/// This Enum is used to select a type of variable.
	/// </summary>
	public enum VariableSelectionChoice
	{
		/// <summary>
		/// Any is 0, so it is the choice a new field starts with.
		/// </summary>
		Any,
		Float,
		Int,
		Bool,
		GameObject,
		String,
		Vector2,
		Vector3,
		Color,
		Rect,
		Material,
		Texture,
		Quaternion,
		Object,
		Array,
		Enum,
	}
}
