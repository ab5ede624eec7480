/*
 * Trap behaviour its owner steps each frame; Suspend stops further steps.
 */
using UnityEngine;

public interface ITrapMethod
{
    void Execute();
    void Update();
    void Suspend();
}
