// Stand-ins for the Camera Filter Pack image effects that GameController names: no image work, only on/off.
using UnityEngine;

public class CameraFilterPack_TV_ARCADE_2 : MonoBehaviour { }
public class CameraFilterPack_TV_Video3D : MonoBehaviour { }
public class CameraFilterPack_Color_Invert : MonoBehaviour { }
public class CameraFilterPack_AAA_SuperComputer : MonoBehaviour { }
public class CameraFilterPack_AAA_SuperHexagon : MonoBehaviour { }
public class CameraFilterPack_Distortion_FishEye : MonoBehaviour { }
public class CameraFilterPack_FX_Drunk : MonoBehaviour { }
public class CameraFilterPack_FX_Psycho : MonoBehaviour { }
public class CameraFilterPack_Vision_Tunnel : MonoBehaviour { }
public class CameraFilterPack_Vision_Warp : MonoBehaviour { }
public class CameraFilterPack_Vision_Warp2 : MonoBehaviour { }
