/*
 * Moves the object around a circle in the horizontal XZ plane, centred on where it stood at Start.
 */
using UnityEngine;

namespace EnergyBarToolkit
{
  public class GoCircles : MonoBehaviour
  {
    #region Enums
    #endregion

    #region Types
    #endregion

    #region Constants
    #endregion

    #region Events
    #endregion

    #region Serialized fields
    #endregion

    #region Public fields
    /// <summary>
    /// Radius of the circle, in world units.
    /// </summary>
    public float distance = 3.0f;

    /// <summary>
    /// Degrees per second. At 100, one full lap takes 3.6 seconds.
    /// </summary>
    public float speed = 100.0f;
    #endregion

    #region Private fields
    Vector3 startPosition;

    /// <summary>
    /// Keeps growing without wrapping, since sin and cos repeat every 360 degrees.
    /// </summary>
    float angle = 0.0f;
    #endregion

    #region Properties
    #endregion

    #region Unity methods
    void Start()
    {
      startPosition = transform.position;
    }

    void Update()
    {
      var x = Mathf.Cos(Mathf.Deg2Rad * angle) * distance;
      var y = Mathf.Sin(Mathf.Deg2Rad * angle) * distance;
      transform.position = startPosition + new Vector3(x, 0, y);
      // The angle advances after positioning, so the first frame places the object at
      // startPosition plus (distance, 0, 0).
      angle += Time.deltaTime * speed;
    }
    #endregion

    #region Public methods
    #endregion

    #region Private methods
    #endregion
  }
}
