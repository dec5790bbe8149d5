namespace Solsalio.Client
{
	/// <summary>
	/// One entry of a bound combo box: the value (bound as ValueMember "ID") and the text shown
	/// for it (DisplayMember "Desc"). The billing and patient-selection screens build their filter
	/// lists from these.
	/// </summary>
	public class IdDescriptionItem<TID, TDesc>
	{
		public IdDescriptionItem(TID id, TDesc desc)
		{
			ID = id;
			Desc = desc;
		}

		public TID ID { get; }

		public TDesc Desc { get; }
	}
}
