/*
 * Extends IGenerated with a check that decides whether the object may be generated.
 */
using System;

using Random = UnityEngine.Random;

public interface IGeneratedWithCondition : IGenerated
{
    bool GenerationCondition();
}
