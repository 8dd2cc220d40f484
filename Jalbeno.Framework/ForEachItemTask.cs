/*
 * Binds a sequence, an action and one shared argument, so that Run later calls the action on each
 * item with that argument.
 */
using System;
using System.Collections.Generic;

namespace Jalbeno.Framework
{
    /// <summary>An operation run on each item of a list with the same argument.</summary>
    public class ForEachItemTask<T, TArgument>
    {
        private readonly IEnumerable<T> m_items;
        private readonly Action<T, TArgument> m_operation;
        private readonly TArgument m_argument;

        public ForEachItemTask(IEnumerable<T> items, Action<T, TArgument> operation, TArgument argument)
        {
            m_items = items;
            m_operation = operation;
            m_argument = argument;
        }

        public void Run()
        {
            // The sequence is enumerated on each Run, not at construction. An exception from the
            // operation ends the run at that item.
            foreach (T item in m_items)
                m_operation(item, m_argument);
        }
    }
}
