// Stands in for Camera Filter Pack's Color_GrayScale image effect (only enabled matters).
using UnityEngine;

public class CameraFilterPack_Color_GrayScale : MonoBehaviour { }
