/*
 * Unity component that only stores one terrain id string on its GameObject.
 */
using UnityEngine;

 
 public class EasyRoads3DTerrainID : MonoBehaviour 
 {
      public string terrainid;
 }
