using UnityEngine;

/// <summary>
/// One pooled "HeroBullete": flies up by Omen.Timer and hits the first active enemy within half a
/// cell; it goes back to the pool on a hit or above TopY.
/// </summary>
public class Bullete : MonoBehaviour
{
    const float HalfCell = 0.75f;

    public float Speed = 12f;
    public float TopY = 10f;
    public int Damage = 1;

    void Update()
    {
        transform.position += Vector3.up * Speed * Omen.Timer.deltaTime;
        Vector3 pos = transform.position;

        for (int i = 0; i < Enemy.Actives.Count; i++)
        {
            Enemy enemy = Enemy.Actives[i];
            Vector3 enemyPos = enemy.transform.position;
            if (Mathf.Abs(enemyPos.x - pos.x) < HalfCell && Mathf.Abs(enemyPos.y - pos.y) < HalfCell)
            {
                enemy.Hit(Damage);
                PoolManager.SharedInstance.Recycle(gameObject);
                return;
            }
        }

        if (pos.y > TopY)
        {
            PoolManager.SharedInstance.Recycle(gameObject);
        }
    }
}
