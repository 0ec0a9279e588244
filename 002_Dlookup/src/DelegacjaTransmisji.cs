namespace Dlookup
{
    /// <summary>
    /// Rozpoczęcie transmisji okna, wywoływane po jego pokazaniu.
    /// </summary>
    public delegate void DelegacjaTransmisji();
}
