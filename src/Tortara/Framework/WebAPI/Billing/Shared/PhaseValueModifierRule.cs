/*
 * Defines a modifier rule for a payer and service, with a position, a value, a rule type and an
 * active flag. It also holds a list of PhaseValuePair entries, each giving a phase, a value and an
 * op code.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class PhaseModifierRule
  {
    public PhaseModifierRule()
    {
    }

    public int RuleId { get; set; }

    public int PayerId { get; set; }

    public string PayerName { get; set; }

    public int ServiceId { get; set; }

    public string ServiceDescription { get; set; }

    public int ServiceTypeId { get; set; }

    public string ServiceTypeDescription { get; set; }

    public int Position { get; set; }

    public string Value { get; set; }

    public bool IsActive { get; set; }

    public int RuleTypeId { get; set; }

    /// <summary>
    /// Null until assigned; each pair's ModifierRulesId is a separate int, not a reference back to
    /// the rule object.
    /// </summary>
    public List<PhaseValuePair> PhaseValuePairList { get; set; }
  }

  public class PhaseValuePair
  {
    public PhaseValuePair()
    {
    }

    public int Id { get; set; }

    public int ModifierRulesId { get; set; }

    public int PhaseId { get; set; }

    public string PhaseDescription { get; set; }

    public string Value { get; set; }

    public int OpCode { get; set; }
  }
}
