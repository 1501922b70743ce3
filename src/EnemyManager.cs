using UnityEngine;

/// <summary>
/// On GameLogic's object: rows of enemies from LevelMaker at rising hp and difficulty, and props
/// through PropsManger, all on one field that moves down by Omen.Timer, so a pause stops them.
/// </summary>
public class EnemyManager : MonoBehaviour
{
    public float Speed = 1f;
    public float OriginX = -3f;
    public float OriginY = 6f;
    /// <summary>
    /// Space left between the top of one row and the next row.
    /// </summary>
    public float RowGap = 3f;

    public int HpBase = 5;
    public int HpStep = 1;
    /// <summary>
    /// Every this many rows one has a boss.
    /// </summary>
    public int BossRow = 5;

    LevelMaker _levelMaker = new LevelMaker();
    PropsManger _propsManger = new PropsManger();
    LevelMaker.EnemyDifficult _enemyDifficult = new LevelMaker.EnemyDifficult();
    ExploseManager _exploseManager;
    Transform _field;

    int _rowCount;
    float _moved;
    float _rowSpace;
    // Still until the first replay, so nothing falls while the menu shows.
    bool _isPause = true;

    void Awake()
    {
        _exploseManager = GetComponent<ExploseManager>();
        _field = new GameObject("EnemyField").transform;

        _enemyDifficult._normalEnemyLife._lifeBegin = 0.8f;
        _enemyDifficult._normalEnemyLife._lifeEnd = 1.2f;
        _enemyDifficult._lowLifeEnemy._lifeBegin = 0.3f;
        _enemyDifficult._lowLifeEnemy._lifeEnd = 0.5f;
        _enemyDifficult._bossLife._lifeBegin = 1.5f;
        _enemyDifficult._bossLife._lifeEnd = 2f;
    }

    public void pause()
    {
        _isPause = true;
    }

    /// <summary>
    /// A fresh field: enemies and props back to the pool, hp and difficulty from the start.
    /// </summary>
    public void replay()
    {
        PoolManager.SharedInstance.RecycleAll("EnemyA");
        _levelMaker.Init();
        _propsManger.initialize();
        _field.position = Vector3.zero;
        _rowCount = 0;
        _moved = 0;
        _rowSpace = 0;
        _isPause = false;
    }

    void Update()
    {
        if (_isPause)
        {
            return;
        }

        if (_moved >= _rowSpace)
        {
            createRow();
        }

        float step = Speed * Omen.Timer.deltaTime;
        _field.position += Vector3.down * step;
        _moved += step;
    }

    void createRow()
    {
        // The field has moved down, so the top of the screen is this far up in its own space.
        float rowY = OriginY - _field.position.y;
        float topY = rowY;

        // Boss rows get a higher level as the rows go on, so bosses grow taller and stronger.
        _enemyDifficult._genBossLevel = (_rowCount + 1) % BossRow == 0 ? 1.5f + _rowCount * 0.1f : 0;
        _levelMaker.generateEnemyInfo(HpBase + HpStep * _rowCount, ref _enemyDifficult, OriginX, rowY);

        LevelMaker.EnemyCreateInfo[] infos = _levelMaker.getEnemyInfo();
        for (int i = 0; i < _levelMaker.getCurrentEnemyCount(); i++)
        {
            GameObject obj = PoolManager.SharedInstance.GetObject(infos[i].name);
            obj.SetActive(true);
            obj.transform.parent = _field;
            obj.transform.localPosition = infos[i].pos;
            obj.GetComponent<Enemy>().Init(infos[i].life, _exploseManager);
            topY = Mathf.Max(topY, infos[i].pos.y);
        }

        _propsManger.Update(_field, OriginX, rowY);

        _rowSpace = topY - rowY + 1.5f + RowGap;
        _moved = 0;
        ++_rowCount;
    }
}
