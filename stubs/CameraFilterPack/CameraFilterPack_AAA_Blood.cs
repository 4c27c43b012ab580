// Stands in for Camera Filter Pack's AAA_Blood image effect (only enabled matters).
using UnityEngine;

public class CameraFilterPack_AAA_Blood : MonoBehaviour { }
