/*
 * Named constants for menu actions, left/right slide animation phases, arrow directions and
 * pause-menu actions.
 */
using UnityEngine;
[System.Serializable]
public enum Status {
Race,
Rate,
More,
Facebook,
Start,
Back
}
[System.Serializable]
public enum Animation_status {
idle,l_animation_in,l_animation_out,r_animation_in,r_animation_out
}
[System.Serializable]
public enum Arrows {
Next,
Back
}
[System.Serializable]
public enum sPause {
Mainmenu,
Replay,
Play,
Pause,
Resume,
Next
}
[System.Serializable]
public enum Arrow {
Next,
Back
}
