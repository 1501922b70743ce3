/*
 * Builds the spawn list for one wave across five columns. Most columns hold a red enemy, one
 * column always holds a weaker green enemy, and when a boss level is set, one column holds a
 * stacked red boss. Init allocates the 20 reusable entries and must run before generateEnemyInfo.
 * That method overwrites the entries from index 0 and leaves the number written in _curEnemyCount.
 */
using UnityEngine;


public  class LevelMaker 
{
    #region  class descript

    public class EnemyLife
    {
        public float _lifeBegin;
        public float _lifeEnd;
    }

    public class EnemyDifficult
    {
        public float _genBossLevel;
        public EnemyLife _bossLife = new EnemyLife();
        public EnemyLife _normalEnemyLife = new EnemyLife();
        public EnemyLife _lowLifeEnemy = new EnemyLife();
    }

    public class EnemyCreateInfo
    {
        public string name;
        public int life;
        public Color color;
        public int type;
        public Vector3 pos;
    }

    #endregion

    const int EnemyCellMax = 5;
    const int EnemyInfoMax = 20;

    private int _curEnemyCount;
    /// <summary>
    /// Fixed pool of 20 entries reused for every wave. getEnemyInfo returns this array itself, so
    /// only the first getCurrentEnemyCount entries belong to the latest wave.
    /// </summary>
    EnemyCreateInfo[] _enemyCreateInfo;
	
    public void Init()
    {
        if (_enemyCreateInfo == null)
        {
            _enemyCreateInfo = new EnemyCreateInfo[EnemyInfoMax];

            for(int i=0; i<EnemyInfoMax; ++i)
            {
                _enemyCreateInfo[i] = new EnemyCreateInfo();
            }
        }

        _curEnemyCount = 0;
    }


    public void initialize()
    {
        _curEnemyCount = 0;
        
    }

    public int getCurrentEnemyCount()
    {
        return _curEnemyCount;
    }
    
    public EnemyCreateInfo[] getEnemyInfo()
    {
        return _enemyCreateInfo;
    }

    public void generateEnemyInfo(int hp, ref EnemyDifficult enemyDifficult, float originX, float originY)
    {
        int curEnemyCount = 0;
        int genBossIndex = -1;
        int lowEnemyLifeIndex;
        int enemyCellMax = EnemyCellMax;

        float offsetX = 1.5f;
        float offsetY = 1.5f;

        _curEnemyCount = 0;
        // With a boss, the column range shrinks to 0..3, so the boss never lands in the fifth
        // column. Without one, genBossIndex stays -1 and matches no column.
        if (enemyDifficult._genBossLevel > 0 && enemyCellMax > 1)
        {
            enemyCellMax -= 1;
            genBossIndex = UnityEngine.Random.Range(0, enemyCellMax);
        }


        lowEnemyLifeIndex = UnityEngine.Random.Range(0, enemyCellMax);

        // Draws again until the green column differs from the boss column; with a boss there are
        // three other choices, so the loop ends.
        while(lowEnemyLifeIndex == genBossIndex)
        {
            lowEnemyLifeIndex = UnityEngine.Random.Range(0, enemyCellMax);
        }


        while (curEnemyCount < EnemyCellMax)
        {
            int life;
            Color color;
            
            if (curEnemyCount == genBossIndex)
            {
                
                color = Color.red;
                // Boss life is hp times a factor from the boss range times the boss level,
                // truncated to int. For example, hp 100, factor 1.5 and level 2 give 300.
                life = (int)(hp * UnityEngine.Random.Range(enemyDifficult._bossLife._lifeBegin, enemyDifficult._bossLife._lifeEnd) * enemyDifficult._genBossLevel);
                
                // UnityEngine's integer Random.Range excludes its upper bound, so width is 1.
                // Height grows with the boss level and is capped at 4, so a wave writes at most 4
                // boss entries plus 4 others, within the 20 slots.
                int width = UnityEngine.Random.Range(1, 2);
                int height = UnityEngine.Random.Range(2, (int)(2 * enemyDifficult._genBossLevel));

                if(height >= 4)
                {
                    height = 4;
                }
                
                for (int j = 0; j < height; j++)
                {
                    for (int k = 0; k < width; k++)
                    {
                        // Boss cells stack upward by offsetY in the boss column. For example,
                        // column 2 with height 3 gives x = originX + 3 and y = originY, originY +
                        // 1.5 and originY + 3.
                        fillEnemyInfo(_curEnemyCount, life, color, "EnemyA", originX + offsetX * (k+curEnemyCount), originY + offsetY * j, 0);
                        ++_curEnemyCount;
                    }
                }

                curEnemyCount += width;
                
            }
            else
            {
                if (curEnemyCount == lowEnemyLifeIndex)
                {
                    life = (int)(hp * UnityEngine.Random.Range(enemyDifficult._lowLifeEnemy._lifeBegin, enemyDifficult._lowLifeEnemy._lifeEnd));
                    color = Color.green;
                }
                else
                {
                    life = (int)(hp * UnityEngine.Random.Range(enemyDifficult._normalEnemyLife._lifeBegin, enemyDifficult._normalEnemyLife._lifeEnd));
                    color = Color.red;
                }
                
                // Normal cells take x from their column, curEnemyCount, as boss cells do, so a tall
                // boss shifts no later cell.
                fillEnemyInfo(_curEnemyCount, life, color, "EnemyA", originX + offsetX * curEnemyCount, originY, 0);
                ++_curEnemyCount;
                
                ++curEnemyCount;
            }

        }
    }

    private void fillEnemyInfo(int idx, int life, Color color, string name, float x, float y, float z)
    {
        _enemyCreateInfo[idx].life = life;
        _enemyCreateInfo[idx].color = color;
        _enemyCreateInfo[idx].name = name;
        _enemyCreateInfo[idx].pos.y = y;
        _enemyCreateInfo[idx].pos.x = x;
        _enemyCreateInfo[idx].pos.z = z;
    }

}
