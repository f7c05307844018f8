/*
 * Skill kinds numbered from 1, with None as 0 for no skill.
 */
using UnityEngine;

public enum SkillType
{
    None = 0,
    SpeedUp = 1,
    Thunder = 2,
    Misslile = 3,
    Shield = 4,
    Recover = 5,
}
