using System.Resources;

namespace Jalbeno.Core.Services
{
    /// <summary>The string resources the modules register; labels of actions are looked up here.</summary>
    public interface IResourceService
    {
        void RegisterStringResources(ResourceManager resourceManager);

        /// <summary>The string of the first registered resources that hold the id, null if none does.</summary>
        string GetString(string id);
    }
}
