// Stand-in for Unity's UI components (UnityEngine.UI): Image, Text, Slider.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float mFill = 1;

		public Color color = Color.white;
		public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
	}

	public class Text : Behaviour { }

	public class Slider : Behaviour
	{
		public float minValue = 0;
		public float maxValue = 1;
		public float value;

		/// <summary>
		/// Equal minValue and maxValue divide by zero here; Unity returns 0.
		/// </summary>
		public float normalizedValue { get { return (value - minValue) / (maxValue - minValue); } }
	}
}
