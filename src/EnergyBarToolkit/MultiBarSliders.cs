/*
 * Draws an immediate-mode panel with a label and a 0 to 1 slider for each configured EnergyBar.
 * Because of ExecuteInEditMode the panel also appears outside play mode, but slider moves are
 * written back only while playing.
 */
using UnityEngine;

namespace EnergyBarToolkit
{
  [ExecuteInEditMode]
  public class MultiBarSliders : MonoBehaviour
  {
    #region Enums
    #endregion

    #region Types
    [System.Serializable]
    public class Bar
    {
      // Modified EnergyBar component
      public EnergyBar bar;

      // Display label
      public string label = "Edit Me!";
    }
    #endregion

    #region Constants
    #endregion

    #region Events
    #endregion

    #region Serialized fields
    #endregion

    #region Public fields
    /// <summary>
    /// Each entry pairs a bar with its label. An entry with no bar still draws a slider, but
    /// changes to it are ignored.
    /// </summary>
    public Bar[] bars;

    /// <summary>
    /// Screen-pixel rectangle that holds the panel.
    /// </summary>
    public Rect area = new Rect(10, 10, 140, 400);
    #endregion

    #region Private fields
    #endregion

    #region Properties
    #endregion

    #region Unity methods
    void Start()
    {
    }

    void Update()
    {
    }

    void OnGUI()
    {
      // Returns before BeginArea, so an early exit never leaves an unmatched EndArea.
      if (bars == null)
      {
        return;
      }

      GUILayout.BeginArea(area);

      foreach (var bar in bars)
      {
        GUILayout.Label(bar.label);
        // A missing bar shows its slider at 0.
        var value = 0.0f;

        if (bar.bar != null)
        {
          value = bar.bar.ValueF;
        }

        value = GUILayout.HorizontalSlider(value, 0, 1);

        // In edit mode the slider reflects the bar but never changes it.
        if (Application.isPlaying && bar.bar != null)
        {
          bar.bar.ValueF = value;
        }
      }

      GUILayout.EndArea();
    }
    #endregion

    #region Public methods
    #endregion

    #region Private methods
    #endregion
  }
}
