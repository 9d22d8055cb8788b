/*
 * Bullet that drags a SnipeLine: SetLine must run before flight, since Move extends the line to
 * the bullet and Remove fades it.
 */
using UnityEngine; public class SnipeBullet : BulletBase
{
	
	SnipeLine line;

    public void SetLine(SnipeLine _line, Vector3 _position, WEAPON_COLOR _color)
    {
        line = _line;
        line.gameObject.SetActive(true);
        line.SetPosition(_position, _color);
    }

    protected override void Remove()
    {
        line.FadeLine();
        base.Remove();
    }

    protected override void Move()
    {
        base.Move();
        line.DrawLine(transform.position);
    }
	
}
