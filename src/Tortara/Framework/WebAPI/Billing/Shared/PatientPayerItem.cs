/*
 * Describes one payer option for a patient as a key, a display id, a description and a payer id
 * and name.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  [Serializable]
  public class PatientPayerItem
  {
    public int Key { get; set; }
    public string DisplayId { get; set; }
    public string Description { get; set; }
    public int PayerId { get; set; }
    public string PayerName { get; set; }
  }
}
