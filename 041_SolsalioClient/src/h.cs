namespace Solsalio.Client
{
    /// <summary>
    /// An id and its display text, the item the billing screens bind their payer, category and
    /// service lists to (ValueMember "ID", DisplayMember "Desc").
    /// </summary>
    public class h<TID, TDesc>
    {
        public h(TID id, TDesc desc)
        {
            ID = id;
            Desc = desc;
        }

        public TID ID { get; set; }

        public TDesc Desc { get; set; }
    }
}
