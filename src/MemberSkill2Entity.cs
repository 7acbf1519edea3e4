/// <summary>
/// Element type of DbData.MemberSkill2List, which is never filled. m_member_skill2 only links
/// member_id to skill_id in the join of DbData.getMemberSkills, so no column is read into it.
/// </summary>
public class MemberSkill2Entity
{
    public MemberSkill2Entity()
    {
    }
}
