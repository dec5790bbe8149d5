/*
 * Exposes read-only item text alongside notes that callers may also change.
 */
using System;
namespace Tortara.Framework.WebAPI.Shared.Interfaces.Counseling
{
    public interface ITxPlanOwnWordsItem
    {
        String ItemText { get; }
        String Notes { get; set; }
    }
}
