/*
 * ProfileData: the owner a ProfileItem points at (its Owner field). No member of it is called in
 * this code, so it holds nothing yet.
 */
internal sealed class ProfileData
{
}
