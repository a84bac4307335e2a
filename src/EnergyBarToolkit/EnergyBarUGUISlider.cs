using UnityEngine;
using UnityEngine.UI;

namespace EnergyBarToolkit
{
  public class EnergyBarUGUISlider : MonoBehaviour
  {
    EnergyBar[] allBars;

    /// <summary>
    /// Bars are found only once here, so bars created later are never updated.
    /// </summary>
    void Start()
    {
      // Find all energy bar components
      allBars = FindObjectsOfType<EnergyBar>();
    }

    // Update energy bar values when slider value changes
    public void OnValueChanged()
    {
      var slider = GetComponent<Slider>();
      // Ranges from 0 to 1 whatever the slider's min and max are.
      var normalizedValue = slider.normalizedValue;

      // Update all energy bars
      for (int i = 0; i < allBars.Length; i++)
      {
        var bar = allBars[i];
        bar.ValueF = normalizedValue;
      }
    }
  }
}
