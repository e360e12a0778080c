/*
 * Supplies a reaction as a coroutine factory and writes or reads its state as XML.
 */
using System;
using System.Xml.Linq;

public interface IReactionProvider
{
    Func<System.Collections.IEnumerator> GetReactorLogic();
    void Serialize(XElement xml);
    void Deserizalie(XElement xml);
}
