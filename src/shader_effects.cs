/*
 * Serializable inspector records pairing a name with EffectManager references; the scene variant
 * adds a position offset.
 */
using UnityEngine;

[System.Serializable]
public class BasicEffectData
{
    public string m_name;
    public EffectManager m_effect_random;
    public EffectManager m_effect_sync;
}

[System.Serializable]
public class SceneEffectData
{
    public string m_name;
    public EffectManager m_effect_sync;
    public Vector3 m_position_offset;
}
