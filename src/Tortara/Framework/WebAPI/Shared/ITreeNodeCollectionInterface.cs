/*
 * Contract exposing a read-only Members collection of tree nodes.
 */
using Tortara.Framework.WebAPI.Core.Shared;

namespace Tortara.Framework.WebAPI.Shared
{
    public interface ITreeNodeCollectionInterface
    {
        ITreeNodeCollection Members { get; }
    }
}
