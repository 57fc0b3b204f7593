namespace dalrimex.SolneVik.Messages.Agency.Agency
{
    /// <summary>
    /// Command message for getting all agencies.
    /// </summary>
    public record GetAllAgenciesCommand
    {
    }
}
