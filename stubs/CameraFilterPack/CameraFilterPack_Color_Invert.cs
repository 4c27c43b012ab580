// Stands in for Camera Filter Pack's Color_Invert image effect (only enabled matters).
using UnityEngine;

public class CameraFilterPack_Color_Invert : MonoBehaviour { }
