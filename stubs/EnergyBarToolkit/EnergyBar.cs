// Stand-in for Energy Bar Toolkit's EnergyBar: the bar's value, nothing is drawn.
using UnityEngine;

namespace EnergyBarToolkit
{
  public class EnergyBar : MonoBehaviour
  {
    float valueF = 1f;

    /// <summary>
    /// Clamped to 0..1.
    /// </summary>
    public float ValueF
    {
      get { return valueF; }
      set { valueF = Mathf.Clamp01(value); }
    }
  }
}
