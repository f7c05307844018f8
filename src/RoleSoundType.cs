/*
 * Sound categories; SoundController's GirlSounds map has clip names for all but thunder.
 */
using UnityEngine;

public enum RoleSoundType
{
    acceleration,
    background,
    button,
    crash,
    drift,
    race,
    thunder,
    shield
}
