/*
 * Empty record that asks for all agencies and carries no filter fields.
 */
namespace dalrimex.SolneVik.Messages.Agency.Agency
{
    public record GetAllAgencyCommand
    {
    }
}
