/*
 * Records one event on a claim, keyed by the claim's natural and journal ids and an event type,
 * with an optional EDI 835 transaction id and per-service-line events. Each public property wraps
 * a private field. The constructor puts every field into a known starting state, so a new event
 * can be filled in piecemeal.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
  public class ClaimEvent
  {
    private string CLASS_NAME = "ClaimEvent";
    public ClaimEvent()
    {
      claimEventId = 0;
      claimNaturalId = 0;
      claimJournalId = 0;
      eventTypeId = 0;
      // Null leaves the 835 transaction id unset, which keeps it distinct from an id of 0, the
      // default the int fields use.
      eDI835TransactionId = null;
      transactionClaimId = "";
      comment = "";
      // Amounts are kept as text and start empty, so callers must parse them before doing
      // arithmetic.
      claimedAmount = "";
      paidAmount = "";
      enteredByUserId = 0;
      // Stamped with local time at the moment the object is built; set EntryDate to use another
      // time.
      entryDate = System.DateTime.Now;
      // Assignment is right-associative, so all three codes become the empty string.
      groupCode
        = reasonCode
        = remarkCode = "";
      // Left null, so code that adds service-line events must assign a list first.
      serviceLineEvents = null;
    }
    private int claimEventId;
    private int claimNaturalId;
    private int claimJournalId;
    private int eventTypeId;
    private int? eDI835TransactionId;
    private string transactionClaimId;
    private string comment;
    private string claimedAmount;
    private string paidAmount;
    private int enteredByUserId;
    private DateTime entryDate;
    private string groupCode;
    private string reasonCode;
    private string remarkCode;
    private List<ServiceLineEvent> serviceLineEvents;
    public int ClaimEventId { get { return claimEventId; } set { claimEventId = value; } }
    public int ClaimNaturalId { get { return claimNaturalId; } set { claimNaturalId = value; } }
    public int ClaimJournalId { get { return claimJournalId; } set { claimJournalId = value; } }
    public int EventTypeId { get { return eventTypeId; } set { eventTypeId = value; } }
    public int? EDI835TransactionId { get { return eDI835TransactionId; } set { eDI835TransactionId = value; } }
    public string TransactionClaimId { get { return transactionClaimId; } set { transactionClaimId = value; } }
    public string Comment { get { return comment; } set { comment = value; } }
    public string ClaimedAmount { get { return claimedAmount; } set { claimedAmount = value; } }
    public string PaidAmount { get { return paidAmount; } set { paidAmount = value; } }
    public int EnteredByUserId { get { return enteredByUserId; } set { enteredByUserId = value; } }
    public DateTime EntryDate { get { return entryDate; } set { entryDate = value; } }
    public string GroupCode { get { return groupCode; } set { groupCode = value; } }
    public string ReasonCode { get { return reasonCode; } set { reasonCode = value; } }
    public string RemarkCode { get { return remarkCode; } set { remarkCode = value; } }
    public List<ServiceLineEvent> ServiceLineEvents { get { return serviceLineEvents; } set { serviceLineEvents = value; } }
  }
}
