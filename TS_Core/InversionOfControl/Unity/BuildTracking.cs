using System;
using System.Collections.Generic;
using Unity.Builder;
using Unity.Extension;
using Unity.Strategies;

namespace Jalbeno.Core.InversionOfControl.Unity
{
    /// <summary>
    /// Tracks, per thread, the types the container is building, so that a dependency can be made for the
    /// type that asks for it (see LogCreation).
    /// </summary>
    public class BuildTracking : UnityContainerExtension
    {
        [ThreadStatic]
        private static Stack<Type> s_building;

        /// <summary>The type whose build is resolving the current dependency; null for a top-level resolve.</summary>
        public static Type CurrentBuildType
        {
            get { return s_building != null && s_building.Count > 0 ? s_building.Peek() : null; }
        }

        protected override void Initialize()
        {
            Context.Strategies.Add(new TrackingStrategy(), UnityBuildStage.PreCreation);
        }

        private class TrackingStrategy : BuilderStrategy
        {
            public override void PreBuildUp(ref BuilderContext context)
            {
                if (s_building == null)
                {
                    s_building = new Stack<Type>();
                }
                // A top-level resolve starts afresh, also after a build that failed half way.
                if (context.Parent == IntPtr.Zero)
                {
                    s_building.Clear();
                }
                s_building.Push(context.Type);
            }

            public override void PostBuildUp(ref BuilderContext context)
            {
                if (s_building.Count > 0)
                {
                    s_building.Pop();
                }
            }
        }
    }
}
