/*
 * Event argument class with no members of its own, so it carries no payload.
 */
using System;

namespace Jalbeno.Perso.EinsatzPlan
{
    public class EventArgsSelectedContractsChanged : EventArgs
    {
        public EventArgsSelectedContractsChanged()
        {
        }
    }
}
