/*
 * Runs a hexagonal number-merging board of 19 cells: clicking an empty cell pulls the nearest tile
 * from each of six directions toward it, and equal tiles merge there. InitUI builds the cells and
 * their still backgrounds, named from row and column digits such as grid24, then InitData chooses
 * the tutorial, a saved game or a fresh board. A click goes through Play, which gathers each
 * direction with Visit and PopVisit and hands the chosen tiles to Move. MoveDirect records pending
 * scores in dicMove and starts tweens; when the last tween ends, OnTweenerCompleted applies the
 * scores and calls Play again, so merges chain on the same cell. When nothing more merges,
 * OnMoveZero spawns a tile under the two spawn rules, saves to storage, checks for game over and
 * only then re-enables clicks.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using AssemblyCSharp;

public class ArenaView : ViewBase {
    /// <summary>
    /// 规则1：当场面格子数大于N（10）时，创建一个新格子时它的位置不阻塞至少一组相同数字
    /// 规则2：当场面格子数大于M（13）时，创建一个新格子有50%可能性保证邻边有相同数字，50%可能性不保证邻边有相同数字
    /// </summary>

    private enum Direct {
        Left = 0,
        TopLeft = 1,
        TopRight = 2,
        Right = 3,
        BottomRight = 4,
        BottomLeft = 5,
    }

    /// <summary>
    /// Rows of the board; InitUI centres the row widths on ROW / 2.
    /// </summary>
    private const int ROW = 5;
    private const int COLUMN = 5;
    /// <summary>
    /// Lowest goal shown in the target text; UpdateText never sets a goal below it.
    /// </summary>
    private const int TARGET_MIN = 512;
    /// <summary>
    /// Occupied-cell thresholds for the spawn rules in CreateRandomGrid, which apply only when
    /// HasScoreNum is strictly greater than these.
    /// </summary>
    private const int RULE_1_NUM = 10;
    private const int RULE_2_NUM = 13;
    /// <summary>
    /// Percent chance, drawn from Random.Range(0, 100), that TryPlayAdShort plays an ad.
    /// </summary>
    private const int AD_CHANCE = 80;
    /// <summary>
    /// Seconds for a tile slide; direction lines shrink over 90% of this so they finish before the
    /// tiles.
    /// </summary>
    private const float MOVE_TIME = 0.6f;
    /// <summary>
    /// Overwritten in InitUI with each cell's background width.
    /// </summary>
    private int GRID_WIDTH = 100;
    private const int GRID_OFFSET_X = 0;
    /// <summary>
    /// Added to the cell height as the row pitch, so consecutive rows are placed height - 30 apart.
    /// </summary>
    private const int GRID_OFFSET_Y = -30;
    private const int OFFSET_CENTER = -30;

    /// <summary>
    /// Name prefixes; a cell is named prefix + row digit + column digit, and MoveDirect and
    /// VisitDirect rebuild these names to find cells.
    /// </summary>
    private const string GRID = "grid";
    private const string GRID_BG = "grid_bg";

    /// <summary>
    /// Order in which Visit gathers the direction lists.
    /// </summary>
    private List<Direct> DIRECTS = new List<Direct>{
        Direct.Left,
        Direct.TopLeft,
        Direct.TopRight,
        Direct.Right,
        Direct.BottomRight,
        Direct.BottomLeft
    };

    /// <summary>
    /// Reverse of each direction; Move needs it because tiles found by walking outward must slide
    /// back toward the clicked cell.
    /// </summary>
    private Dictionary<Direct, Direct> DIRECT_OPPOSITE = new Dictionary<Direct, Direct>{
        {Direct.Left, Direct.Right },
        {Direct.Right, Direct.Left },
        {Direct.TopLeft, Direct.BottomRight },
        {Direct.BottomRight, Direct.TopLeft },
        {Direct.TopRight, Direct.BottomLeft },
        {Direct.BottomLeft, Direct.TopRight },
    };

    /// <summary>
    /// Playable cells keyed by GameObject name, e.g. grid24.
    /// </summary>
    private Dictionary<string, GridChar> dicGrid = new Dictionary<string, GridChar>();
    /// <summary>
    /// Scores saved by Cache before each click and read back by Revert.
    /// </summary>
    private Dictionary<string, int> dicGridLast = new Dictionary<string, int>();
    /// <summary>
    /// Background cells keyed by grid_bg plus the same digits; they never move and give tween
    /// destinations and the highlight.
    /// </summary>
    private Dictionary<string, GridChar> dicGridBg = new Dictionary<string, GridChar>();

    /// <summary>
    /// Pending result of the current Move, keyed by cell name; scores reach the cells only when the
    /// last tween finishes.
    /// </summary>
    private Dictionary<string, GridCharMove> dicMove = new Dictionary<string, GridCharMove>();

    /// <summary>
    /// Cell the current merge chain is centred on; Play() with no argument resumes from it.
    /// </summary>
    private GridChar _curGrid;
    private List<Image> lines;
    private Image ball;
    /// <summary>
    /// Cleared for the slide-without-merge case so OnTweenerCompleted ends the turn instead of
    /// scoring and merging again.
    /// </summary>
    private bool _needUpdateScore = true;
    /// <summary>
    /// Set false in Play and true at the end of OnMoveZero, so clicks are ignored for the whole
    /// turn.
    /// </summary>
    private bool _canClick = true;
    private ScoreModel _scoreModel = new ScoreModel();

    // 界面组件
    private Text tip, best, cur, target;
    private Button setting, revert;
    private GameObject guide;
    /// <summary>
    /// Number of running tile tweens; OnTweenerCompleted acts only when it falls back to zero.
    /// </summary>
    private int moveCount;

    /// <summary>
    /// Floor for the top tile in GetSectionByRule; with MAX_SCORE_DIVISOR it keeps the spawn
    /// ceiling at least 256 / 64 = 4.
    /// </summary>
    private const int MAX_SCORE_MIN = 256;

    private const int MAX_SCORE_DIVISOR = 64;

    public ArenaView() {
        // One line image per direction.
        lines = new List<Image>(6);
    }

    /// <summary>
    /// Builds the board, finds the UI parts and wires buttons; InitData runs last because every
    /// loading path needs dicGrid, the texts and the lines in place.
    /// </summary>
    public override void InitUI(GameObject go) {
        base.InitUI(go);

        int x = 0, y = 0;
        // Nine column slots: rows use every other slot, so the widest row of five spans slots 0 to
        // 8.
        int col = 9;

        //格子
        GameObject bg = FindGO("go_center/bg");
        GameObject grid = FindGO("go_center/grid");
        GameObject line = FindGO("go_center/line");
        GameObject item = FindGO(GRID);

        //lang
        SetLangText("go_top/l2", "best");
        SetLangText("go_top/cup_bg/Text", "goal");

        GameObject goGrid = null;
        GameObject goGridBg = null;
        for (int i = 0; i < ROW; i++) {
            for (int j = 0; j < col; j++) {
                // Trims |i - 2| slots from each end; with the parity filter below, row 0 keeps
                // columns 2, 4, 6 and row 2 keeps 0, 2, 4, 6, 8, giving row sizes 3, 4, 5, 4, 3.
                if (j < Mathf.Abs(i - ROW / 2) ||
                    j >= col - Mathf.Abs(i - ROW / 2)) {
                    continue;
                }

                //偶数行取偶数列，奇数行取奇数列
                if (i % 2 == 0) {
                    if (j % 2 == 1) {
                        continue;
                    }
                } else {
                    if (j % 2 == 0) {
                        continue;
                    }
                }

                goGridBg = GameObject.Instantiate(item);
                goGridBg.SetActive(true);
                goGridBg.transform.SetParent(bg.transform);
                // Row and column are single digits, so every name has exactly two digits after the
                // prefix; MoveDirect parses names on that basis.
                var gridBgName = i.ToString() + j.ToString();
                goGridBg.name = GRID_BG + gridBgName;
                // Sibling index 0 makes the background draw first within its parent.
                goGridBg.transform.SetSiblingIndex(0);
                GridChar gridBg = new GridChar();
                gridBg.GO = goGridBg;
                UIUtil.SetAlpha(gridBg.Bg, 1f);

                goGrid = GameObject.Instantiate(item);
                goGrid.SetActive(true);
                goGrid.transform.SetParent(grid.transform);
                goGrid.name = GRID + gridBgName;
                // gc is declared inside the loop, so each click listener captures its own cell.
                GridChar gc = new GridChar();
                gc.GO = goGrid;
                gc.Index = new Vector2(i, j);
                Button btn = goGrid.GetComponent<Button>();
                btn.onClick.AddListener(() => OnGridClick(gc));

                //生成坐标
                int width = gc.BgWidth;
                int height = gc.BgHeight;
                GRID_WIDTH = width;
                // Half a width per column slot and height - 30 per row, offset so slot 4 sits at x
                // = 0; grid24 lands at x = 0, y = 2(h - 30) - 2h - 60 - 30 = -150.
                x = -2 * width;
                y = -2 * height + GRID_OFFSET_Y * 2 + OFFSET_CENTER;
                var rect = goGrid.GetComponent<RectTransform>();
                rect.localPosition = new Vector3(width * j * 0.5f + x, (height + GRID_OFFSET_Y) * i + y, 0);
                goGridBg.GetComponent<RectTransform>().localPosition = rect.localPosition;
                // Backgrounds share the cell centres but are drawn at 90% scale.
                goGridBg.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                dicGridBg[goGridBg.name] = gridBg;
                dicGrid[goGrid.name] = gc;
            }
        }

        //--引导
        guide = FindGO("go_center/guide/guide");
        guide.SetActive(false);

        var guideFinger = FindGO("go_center/guide/guide/finger_bg");
        var guideAnimator = guideFinger.AddComponent<Animator>();
        guideAnimator.runtimeAnimatorController = ResManager.Instance.LoadAnim("blue_c");

        guideFinger = FindGO("go_center/guide/guide/finger/finger");
        guideAnimator = guideFinger.AddComponent<Animator>();
        guideAnimator.runtimeAnimatorController = ResManager.Instance.LoadAnim("pink_c");

        //--top
        best = FindGO("go_top/best").GetComponent<Text>();
        best.text = "0";
        cur = FindGO("go_top/cur_bg/cur").GetComponent<Text>();
        target = FindGO("go_top/cup_bg/target").GetComponent<Text>();

        //setting
        setting = FindGO("go_top/setting").GetComponent<Button>();
        setting.onClick.AddListener(() => Setting());

        //线条
        GameObject goLine = FindGO("go_center/line/line");
        // Six reusable line images, one per direction, handed out by CreateLine.
        for (int i = 0; i < 6; i++) {
            var tmp = GameObject.Instantiate(goLine);
            tmp.transform.SetParent(line.transform);
            tmp.name = "line" + i;
            tmp.transform.localScale = Vector3.one;
            lines.Add(tmp.GetComponent<Image>());
        }

        //箭头
        ball = FindGO("go_center/line/ball").GetComponent<Image>();

        //debug
        tip = FindGO("go_top/test/tip").GetComponent<Text>();

        // Debug buttons: reset starts a fresh board, revert restores the last Cache snapshot.
        Button reset = FindGO("go_top/test/reset").GetComponent<Button>();
        reset.onClick.AddListener(() => ResetData());
        revert = FindGO("go_top/test/revert").GetComponent<Button>();
        revert.onClick.AddListener(() => Revert());

        InitData();
    }

    /// <summary>
    /// Players who haven't finished the tutorial get it; otherwise a saved board is loaded when the
    /// save flag is set, else a fresh board starts.
    /// </summary>
    public void InitData() {
        if (StorageUtil.GetInt(ArenaConfig.STOREGE_IS_OLD_DRIVER) != 1) {
            InitNewHand();
        }
        else {
            if (StorageUtil.GetInt(ArenaConfig.STOREGE_HAS_SAVE) == 1) {
                LoadData();
            }
            else {
                ResetData();
            }
        }
    }

    public void ResetData() {
        cur.text = "0";
        target.text = TARGET_MIN.ToString();
        _scoreModel.Score = 0;
        _scoreModel.IsNewRecord = false;
        foreach (var item in dicGrid) {
            item.Value.ResetData();
        }

        // Range 1..1 gives three tiles of 1, then one tile of 2; with so few occupied cells the
        // spawn rules don't apply.
        CreateRandomGrid(1, 1, 3);
        CreateRandomGrid(2, 2, 1);
        UpdateText();

        int temp = StorageUtil.GetInt(ArenaConfig.STOREGE_BEST);
        best.text = temp.ToString();
        _scoreModel.Best = temp;

        // The first full board of a fresh game opens the confirm view instead of ending it; see
        // TryGameOver.
        IsFirstGameOver = true;
    }

    /// <summary>
    /// Empties every cell whose score lies in the current spawn range from GetSectionByRule, both
    /// bounds included.
    /// </summary>
    public void ClearGridByRule() {
        var section = GetSectionByRule();
        int min = section[0];
        int max = section[1];
        foreach (var item in dicGrid) {
            var grid = item.Value;
            if (grid.Score >= min && grid.Score <= max) {
                grid.Score = 0;
            }
        }
    }

    /// <summary>
    /// The goal is twice the highest tile but never below TARGET_MIN; a highest tile of 512 gives
    /// 1024, anything up to 256 keeps 512.
    /// </summary>
    private void UpdateText(bool checkOpenTargetView = true) {
        int maxScore = GetMaxScore();
        // 提示语
        switch (maxScore) {
            case 2:
                tip.text = "Game Start!";
                break;
            case 64:
                tip.text = "小伙子会玩哟";
                break;
            case 512:
                tip.text = "如同神一般";
                break;
            case 2048:
                tip.text = "啊不要停";
                break;
            case 8192:
                tip.text = "加油我要那个了";
                break;
            case 16384:
                tip.text = "行了，你最棒棒";
                break;
            default:
                break;
        }
        // 目标数值
        int targetScore = Mathf.Max(TARGET_MIN, maxScore * 2);
        // The previous goal is read back from the text, so target.text must hold an integer here.
        int preScore = int.Parse(target.text);
        // The popup opens only when the goal rises and receives the goal just reached; LoadData
        // passes false so restoring a save opens none.
        if (targetScore > preScore && checkOpenTargetView) {
            //弹窗
            TargetView targetView = (TargetView)UIManager.Instance.OpenView("target");
            targetView.SetData(preScore);
        }
        target.text = targetScore.ToString();
        // Longer numbers get a smaller scale: below 1000 0.25, below 10000 0.2, otherwise 0.15.
        if (targetScore < 1000) {
            target.transform.localScale = new Vector3(0.25f, 0.25f, 1);
        }
        else if (targetScore < 10000) {
            target.transform.localScale = new Vector3(0.2f, 0.2f, 1);
        }
        else {
            target.transform.localScale = new Vector3(0.15f, 0.15f, 1);
        }
    }

    private void OnGridClick(GridChar grid) {
        if (!_canClick) {
            return;
        }
        // Only empty cells can start a turn.
        if (grid.Score != 0) {
            return;
        }
        // In the tutorial only the marked cell counts; the step drops before Play, so OnMoveZero
        // sees the next step and puts the guide on the cell this check will require next.
        if (_newHandStep > 0) {
            if (_newHandStep == 5 && grid.GO.name != "grid24" ||
                  _newHandStep == 4 && grid.GO.name != "grid22" ||
                  _newHandStep == 3 && grid.GO.name != "grid35" ||
                  _newHandStep == 2 && grid.GO.name != "grid02" ||
                  _newHandStep == 1 && grid.GO.name != "grid20") {
                return;
            }
            _newHandStep--;
        }
        guide.SetActive(false);
        // Snapshot taken before any score changes so Revert undoes the whole turn.
        Cache();
        Play(grid);
    }

    /// <summary>
    /// 计算之后改变格子值
    /// </summary>
    /// <param name="grid"></param>
    private void Play(GridChar grid = null) {
        // Hides lines from the previous step and resets _lineIndex before Move takes new lines.
        ClearLine();
        _canClick = false;
        _needUpdateScore = true;
        if (grid == null) {
            grid = _curGrid;
        } else {
            _curGrid = grid;
        }
        bool mergeEnable = false;
        // 1. 访问
        var visitData = Visit(grid);

        // 2. 查找
        var addendData = PopVisit(visitData);

        // 3. 合成
        Dictionary<Direct, GridChar> minAddendData = new Dictionary<Direct, GridChar>();
        // An empty target cell merges the smallest value that appears in two or more directions.
        // If no value repeats, the nearest tile in the direction holding the smallest value slides
        // into the cell without scoring.
        if (grid.Score == 0) {
            // 如果四周最小数字相同，说明通过四周决定
            int minDuplicateNum = 0;
            // The smallest first-hit value.
            int minNum = 0;
            foreach (var outer in addendData) {
                foreach (var inner in addendData) {
                    if (outer.Value.Score == inner.Value.Score && outer.Key != inner.Key) {
                        if (outer.Value.Score < minDuplicateNum || minDuplicateNum == 0) {
                            minDuplicateNum = outer.Value.Score;
                        }
                    }
                }
                if (outer.Value.Score < minNum || minNum == 0) {
                    minNum = outer.Value.Score;
                }
            }
            

            minAddendData = new Dictionary<Direct, GridChar>();
            // For first hits Left 2, Right 4, TopLeft 2, BottomRight 8, minDuplicateNum is 2 and
            // Left and TopLeft become the addends.
            if (minDuplicateNum != 0) {
                int target = minDuplicateNum;
                foreach (var outer in addendData) {
                    if (outer.Value.Score == target) {
                        minAddendData.Add(outer.Key, outer.Value);
                    }
                }
                mergeEnable = true;
                Move(visitData, minAddendData, grid);
            } else if (minNum != 0) {
                foreach (var outer in addendData) {
                    if (outer.Value.Score == minNum) {
                        mergeEnable = true;
                        // A slide is not a merge, so the chain stops after its animation.
                        _needUpdateScore = false;
                        // Only the first direction found with minNum slides; addendData stays
                        // empty and the direction goes in separately so Move gives that tile one
                        // extra step onto the cell.
                        Move(visitData, minAddendData, grid,  outer.Key);
                        break;
                    }
                }
                
            }

        }
        else {
            // 如果周围有相同数字，则合成，否则返回
            minAddendData = new Dictionary<Direct, GridChar>();
            // A filled cell merges with every direction whose first tile equals it; with none the
            // chain ends and the turn closes.
            foreach (var item in addendData) {
                if (item.Value.Score == grid.Score) {
                    minAddendData.Add(item.Key, item.Value);
                }
            }
            if (minAddendData.Count > 0) {
                mergeEnable = true;
                Move(visitData, minAddendData, grid);
            }            
        }

        // 合成失败
        if (!mergeEnable) {
            // Reached when nothing merges or slides, including a clicked cell with no tile in any
            // direction; no animation runs, so the turn closes at once.
            OnMoveZero();
        }
    }

    /// <summary>
    /// Index 0 is the centre cell and is skipped. It tests PseudoScore, which CreateRandomGrid sets
    /// for a moment on empty cells to try placements through CanAdd.
    /// </summary>
    private Dictionary<Direct, GridChar> PopVisit(Dictionary<Direct, List<GridChar>> visitData) {
        var addendData = new Dictionary<Direct, GridChar>();
        foreach (var item in visitData) {
            var direct = item.Key;
            var list = item.Value;
            GridChar grid = null;
            for (int i = 1; i < list.Count; i++) {
                if (list[i].PseudoScore != 0) {
                    grid = list[i];
                    break;
                }
            }
            if (grid != null) {
                addendData.Add(direct, grid);
            }
        }
        return addendData;
    }

    /// <summary>
    /// 执行动画，移动数据仅仅记录
    /// </summary>
    /// <param name="grid"></param>
    private void Move(Dictionary<Direct, List<GridChar>> visitData, Dictionary<Direct, GridChar> addendData, GridChar gridTarget, Direct? minScoreDirect = null) {
        // Callers always pass at least one addend or a slide direction, so some tile gets a
        // nonzero step and starts a tween; OnTweenerCompleted depends on that tween to finish the
        // step.
        dicMove.Clear();
        // 在一个方向上的移动步数
        int stepCount = 0;
        int extraStep = 0;
        int addendExtraStep = 0;
        bool isAddDirect = false;

        int addendCount = addendData.Count;
        int directCount = 0;
        int lineCount = 0;
        Vector3 targetPos = gridTarget.GO.transform.localPosition;

        foreach (var item in visitData) {
            var direct = item.Key;
            var list = item.Value;

            if (minScoreDirect != null && minScoreDirect == direct) {
                addendExtraStep = 1;
            } else {
                addendExtraStep = 0;
            }

            stepCount = 0;
            if (addendData.ContainsKey(direct)) {
                extraStep = 0;
                isAddDirect = true;
            } else {
                extraStep = -1;
                isAddDirect = false;
            }

            // lineCount -1 shortens the line by the one cell whose tile vanishes into the target.
            if (isAddDirect || (addendData.Count == 0 && (minScoreDirect != null && minScoreDirect == direct))) {
                lineCount = -1;
            }
            else {
                lineCount = 0;
            }

            bool isAddend = true;
            for (int i = 1; i < list.Count; i++) {
                if (list[i].Score != 0) {
                    // Only the first tile of an addend direction is flagged, so only it combines
                    // into the target.
                    var isAddendAble = isAddend && isAddDirect;
                    // Step is the tile's index minus the tiles already moved, so tiles close up
                    // without gaps; extraStep -1 stops a plain direction's first tile at index 1
                    // and addendExtraStep adds that step back for the slide direction. Tiles at 2
                    // and 4 move 1 and 2 steps in a plain direction (to 1 and 2), and 2 and 3
                    // steps in an addend direction (to 0 and 1).
                    MoveDirect(list[i], DIRECT_OPPOSITE[direct], i - stepCount + extraStep+ addendExtraStep, isAddendAble, addendCount);
                    stepCount++;
                    isAddend = false;
                }
            }

            int backGridCount = 0; // 相对于目标格子的后一个格子的距离
            int lineMoveCount = 0; // 出现的格子个数，其中T2在T1的基础上，增加新条子
            for (int i = 1; i < list.Count; i++) {
                if (list[i].Score != 0) {
                    backGridCount = i;
                    lineMoveCount++;
                }
            }

            // Lights the backgrounds from the target out to the farthest tile; OnTweenerCompleted
            // switches them off.
            for (int i = 0; i <= backGridCount; i++) {
                dicGridBg[GRID_BG + list[i].IndexStr].ShowBgLight(true);
            }

         

            if (backGridCount != 0) {
                Vector3 now = list[backGridCount].GO.transform.localPosition;
                var line = CreateLine(targetPos, now, direct);
                // Final length as a fraction of the distance to the farthest tile: tiles at 1 and
                // 3 in a plain direction give 2 / 3, one addend tile at 2 gives (1 - 1) / 2 = 0.
                var tween = line.transform.DOScaleX((float)(lineMoveCount + lineCount) / backGridCount, MOVE_TIME * 0.9f);
                // SetUpdate(true) runs the tween on unscaled time, like the tile tweens.
                tween.SetUpdate(true);
                tween.SetEase(Ease.InQuad);
                tween.onComplete = () => { OnLineTweenerCompleted(line); };
            }

            directCount++;
        }
    }

    /// <summary>
    /// Records where a tile ends and what score its destination will get, then starts the slide.
    /// </summary>
    private void MoveDirect(GridChar grid, Direct direct, int step, bool isAddDirect, int addendCount) {
        int nameLength = GRID.Length;
        string oriString = grid.GO.name.Substring(nameLength);
        int oriIndexInt = int.Parse(oriString);
        // The two name digits give row and column: grid28 parses to 28, row 2 column 8, and two
        // steps Left give grid24.
        int x = oriIndexInt / 10;
        int y = oriIndexInt % 10;
        Vector2 position = GetDirectIndexDelta(direct);
        string destString = (x + position.x * step).ToString() + (y + position.y * step).ToString();
        string destCol = GRID + destString;
        string destColForBg = GRID_BG + destString;
        GridCharMove oriGridMove = new GridCharMove();
        // Entries are shared by name, so a cell that is both vacated by one tile and filled by
        // another keeps a single record.
        if (dicMove.ContainsKey(grid.GO.name)) {
            oriGridMove = dicMove[grid.GO.name];
        } else {
            dicMove.Add(grid.GO.name, oriGridMove);
        }
        oriGridMove.Grid = grid;
        oriGridMove.OriPos = grid.GO.transform.localPosition;
        GridCharMove directGridMove = new GridCharMove();
        if (dicMove.ContainsKey(destCol)) {
            directGridMove = dicMove[destCol];
        } else {
            dicMove.Add(destCol, directGridMove);
        }
        directGridMove.Grid = dicGrid[destCol];
        if (isAddDirect) {
            // addendCount is a copy, so this bump affects only this call. The value is tile ×
            // 2^(addends - 1), a filled target counting as one more addend: two 4s into an empty
            // cell give 8, a target 4 with one neighbour 4 gives 8, with two neighbour 4s gives
            // 16.
            if (dicGrid[destCol].Score > 0) {
                addendCount++;
            }
            directGridMove.Score = (int)(grid.Score * Mathf.Pow(2, addendCount - 1));
        } else {
            directGridMove.Score = grid.Score;
        }

        //偏移为零，则无动画
        if (!MathUtil.IsEqual(grid.GO.transform.localPosition, dicGridBg[destColForBg].GO.transform.localPosition, 1f)) {
            // Moved to the end of its siblings so the sliding tile draws above the others.
            grid.GO.transform.SetAsLastSibling();
            var tween = grid.GO.transform.DOLocalMove(dicGridBg[destColForBg].GO.transform.localPosition, MOVE_TIME);
            tween.SetUpdate(true);
            tween.SetEase(Ease.InQuad);
            moveCount++;

            tween.onComplete = () => { OnTweenerCompleted(grid); };
        }
    }

    /// <summary>
    /// Only the last tween to finish applies the step: all pending scores from dicMove are written,
    /// tiles flagged OriPosChange go back to their recorded positions, highlights and the ball are
    /// hidden, then the chain continues with Play() or the turn ends.
    /// </summary>
    private void OnTweenerCompleted(GridChar grid) {
        moveCount--;
        if (moveCount == 0) {
            foreach (var item in dicMove) {
                var girdMove = item.Value;
                girdMove.Grid.Score = girdMove.Score;
                if (girdMove.OriPosChange) {
                    girdMove.Grid.GO.transform.localPosition = girdMove.OriPos;
                }
            }
            foreach (var item in dicGridBg) {
                var gridBg = item.Value;
                gridBg.ShowBgLight(false);
            }
            ball.gameObject.SetActive(false);
            if (_needUpdateScore) {
                AudioManager.Instance.Play("merge");
                // Points added equal the merged cell's new value.
                UpdateScore(_curGrid.Score);
                Play();
            } else {
                OnMoveZero();
            }
        }
    }

    /// <summary>
    /// Hides a finished line and restores its scale for the next CreateLine.
    /// </summary>
    private void OnLineTweenerCompleted(Image line) {
        line.gameObject.SetActive(false);
        line.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 如果移动完成后没有格子被合成，则触发新格子创建逻辑
    /// </summary>
    private void OnMoveZero() {
        // Runs even without a merge so the goal still follows the highest tile.
        UpdateText();

        //新手教程无任何规则
        if (_newHandStep > 0) {
            Vector3 pos = Vector3.zero;
            // Each case adds the next tutorial tile, moves the guide to the cell the next click
            // must hit and draws lines to the two tiles it will pull.
            switch (_newHandStep) {
                case 4:
                    CreateFixedGrid(new Vector2(1, 7), 1);
                    pos = dicGrid["grid22"].GO.transform.localPosition;
                    guide.transform.localPosition = pos;

                    CreateLine(pos, dicGrid["grid11"].GO.transform.localPosition, Direct.BottomLeft);
                    CreateLine(pos, dicGrid["grid24"].GO.transform.localPosition, Direct.Right);
                    break;
                case 3:
                    CreateFixedGrid(new Vector2(0, 4), 2);
                    pos = dicGrid["grid35"].GO.transform.localPosition;
                    guide.transform.localPosition = pos;

                    CreateLine(pos, dicGrid["grid31"].GO.transform.localPosition, Direct.Left);
                    CreateLine(pos, dicGrid["grid17"].GO.transform.localPosition, Direct.BottomRight);
                    break;
                case 2:
                    CreateFixedGrid(new Vector2(2, 8), 1);
                    pos = dicGrid["grid02"].GO.transform.localPosition;
                    guide.transform.localPosition = pos;

                    CreateLine(pos, dicGrid["grid04"].GO.transform.localPosition, Direct.Right);
                    CreateLine(pos, dicGrid["grid35"].GO.transform.localPosition, Direct.TopRight);
                    break;
                case 1:
                    CreateFixedGrid(new Vector2(0, 6), 1);
                    pos = dicGrid["grid20"].GO.transform.localPosition;
                    guide.transform.localPosition = pos;

                    CreateLine(pos, dicGrid["grid02"].GO.transform.localPosition, Direct.BottomRight);
                    CreateLine(pos, dicGrid["grid28"].GO.transform.localPosition, Direct.Right);

                    // 新手期结束进入老手期
                    StorageUtil.SetInt(ArenaConfig.STOREGE_IS_OLD_DRIVER, 1);
                    break;
            }
            guide.SetActive(true);

        } else {
            // Outside the tutorial one tile spawns per turn, in the range from GetSectionByRule.
            CreateRandomGridByRule();
        }

        //save data
        SaveData();

        //gameOver
        if (!HasScore0()) {
            TryGameOver();
        }

        _canClick = true;
    }

    /// <summary>
    /// Row +1 is upward on screen because y grows with the row index; horizontal neighbours are two
    /// column slots apart, diagonal ones a single slot.
    /// </summary>
    private Vector2 GetDirectIndexDelta(Direct direct) {
        int x = 0; //行
        int y = 0; //列
        switch (direct) {
            case Direct.Left:
                x = 0;
                y = -2;
                break;
            case Direct.Right:
                x = 0;
                y = 2;
                break;
            case Direct.TopLeft:
                x = 1;
                y = -1;
                break;
            case Direct.TopRight:
                x = 1;
                y = 1;
                break;
            case Direct.BottomLeft:
                x = -1;
                y = -1;
                break;
            case Direct.BottomRight:
                x = -1;
                y = 1;
                break;
        }
        return new Vector2(x, y);
    }

    /// <summary>
    /// Degrees counterclockwise from Right, in 60-degree steps matching the six directions.
    /// </summary>
    private int GetRotationZ(Direct direct) {
        int z = 0;
        switch (direct) {
            case Direct.Left:
                z = 180;
                break;
            case Direct.Right:
                z = 0;
                break;
            case Direct.TopLeft:
                z = 120;
                break;
            case Direct.BottomRight:
                z = -60;
                break;
            case Direct.TopRight:
                z = 60;
                break;
            case Direct.BottomLeft:
                z = -120;
                break;
        }
        return z;
    }

    /// <summary>
    /// 静态的数据计算
    /// </summary>
    /// <param name="grid"></param>
    private void Play_static(GridChar grid) {
        //1. 访问
        Dictionary<Direct, List<GridChar>> visitData = Visit(grid);

        //星形规则
        Direct? minScoreDirect = null;
        Dictionary<Direct, GridChar> minAddendData = new Dictionary<Direct, GridChar>();
        bool next = true;

        while (next) {
            Dictionary<Direct, GridChar> addendData = PopVisit(visitData);
            if (grid.Score == 0) {
                //如果四周最小数字相同，说明通过四周决定
                int minNum = 0;
                int minDuplicateNum = 0;
                foreach (var outer in addendData) {
                    foreach (var inner in addendData) {
                        if (outer.Value.Score == inner.Value.Score && outer.Key != inner.Key) {
                            if (outer.Value.Score < minDuplicateNum || minDuplicateNum == 0) {
                                minDuplicateNum = outer.Value.Score;
                            }
                        }
                    }
                    if (outer.Value.Score < minNum || minNum == 0) {
                        minNum = outer.Value.Score;
                    }
                }

                if (minDuplicateNum != 0) {
                    int target = minDuplicateNum;
                    minAddendData = new Dictionary<Direct, GridChar>();
                    foreach (var item in addendData) {
                        if (item.Value.Score == target) {
                            minAddendData.Add(item.Key, item.Value);
                        }
                    }
                    // The cell becomes twice the duplicated value and each equal tile is emptied.
                    grid.Score = target * 2;
                    foreach (var item in minAddendData) {
                        item.Value.Score = 0;
                    }
                    minScoreDirect = null;
                }
                else if (minNum != 0) {
                    foreach (var outer in addendData) {
                        if (outer.Value.Score == minNum) {
                            minScoreDirect = outer.Key;
                            break;
                        }
                    }

                }
                // With fewer than two addends (a slide or nothing) the loop stops; after a merge
                // the cell is filled and the next pass takes the filled branch.
                if (minAddendData.Count < 2) {
                    next = false;
                }
            }
            else {
                // 如果周围有相同数字，则合成，否则返回
                minAddendData = new Dictionary<Direct, GridChar>();
                foreach (var item in addendData) {
                    if (item.Value.Score == grid.Score) {
                        minAddendData.Add(item.Key, item.Value);
                    }
                }
                if (minAddendData.Count > 0) {
                    grid.Score = grid.Score * 2;
                    foreach (var item in minAddendData) {
                        item.Value.Score = 0;
                    }
                }
                else {
                    // Adds the final cell value to the score once no equal tile is left.
                    UpdateScore(grid.Score);
                    next = false;
                    break;
                }
            }
        }

        //2. transform

        //遍历6个方向
        foreach (Direct direct in DIRECTS) {
            List<GridChar> list = visitData[direct];

            //可以简单理解为衰减算法，通过index数大的向前衰减，
            int emptyCount = 0;

            int startIndex = 1;
            if (minScoreDirect != null && minScoreDirect == direct) {
                startIndex = 0;
            }

            // Counts empty cells from startIndex up to the first tile.
            for (int i = startIndex; i < list.Count; i++) {
                if (list[i].Score == 0) {
                    emptyCount++;
                }
                else {
                    break;
                }
            }
            //2.2 向前赋值
            for (int i = startIndex; i < list.Count; i++) {
                if (i + emptyCount >= list.Count) {
                    list[i].Score = 0;
                }
                else {
                    list[i].Score = list[i + emptyCount].Score;
                }
            }
        }
    }

    /// <summary>
    /// 采集格子六个方向(6个方向路径)的数据
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private Dictionary<Direct, List<GridChar>> Visit(GridChar grid) {
        var data = new Dictionary<Direct, List<GridChar>>();
        foreach (Direct item in DIRECTS) {
            var result = new List<GridChar>();
            data.Add(item, VisitDirect(grid, item, result));
        }
        return data;
    }

    /// <summary>
    /// Recurses until the next name is not a board cell; off-board steps build names such as
    /// grid-15 or grid210 that dicGrid never holds, which ends the walk.
    /// </summary>
    private List<GridChar> VisitDirect(GridChar grid, Direct direct, List<GridChar> result) {
        result.Add(grid);
        Vector2 position = GetDirectIndexDelta(direct);
        var next = GRID + (grid.Index.x + position.x).ToString() + (grid.Index.y + position.y).ToString();
        if (dicGrid.ContainsKey(next)) {
            return VisitDirect(dicGrid[next], direct, result);
        }
        return result;
    }

    /// <summary>
    /// Sets a cell by (row, column), so (0, 6) is grid06; it is used for the scripted tutorial
    /// tiles.
    /// </summary>
    private void CreateFixedGrid(Vector2 v2, int score) {
        var grid = dicGrid[GRID + v2.x.ToString() + v2.y.ToString()];
        grid.Score = score;
    }

    /// <summary>
    /// Places up to num new tiles on empty cells with powers of two between min and max, then lets
    /// the spawn rules move the first chosen position.
    /// </summary>
    private void CreateRandomGrid(int min, int max, int num) {
        int minIndex = 0;
        if (min > 1) {
            // Converts to exponents: min 2 and max 8 give 1 and 3, and values of 1 or less map to
            // exponent 0, a tile of 1.
            minIndex = (int)Mathf.Log(min, 2);
        }
        int maxIndex = 0;
        if (max > 1) {
            maxIndex = (int)Mathf.Log(max, 2);
        }

        List<GridChar> gridList = new List<GridChar>();
        foreach (var item in dicGrid) {
            var grid = item.Value;
            if (grid.Score == 0) {
                gridList.Add(grid);
            }
        }

        int caseNum = gridList.Count;
        // Clamped to the empty-cell count, so a full board gets nothing.
        if (num > caseNum) {
            num = caseNum;
        }

        //新生成的值
        List<int> originSumList = new List<int>();
        while (originSumList.Count < num) {
            // Integer Random.Range excludes its upper bound, hence maxIndex + 1.
            int indexTemp = UnityEngine.Random.Range(minIndex, (maxIndex + 1));
            originSumList.Add((int)Mathf.Pow(2, indexTemp));
        }

        int hasScoreNum = HasScoreNum();
        // Used as positions within gridList; valuableList[0] is the cell the rules test and may
        // replace.
        List<int> valuableList = MathUtil.RandomSome(gridList.Count, num);

        string ruleInfo = string.Empty;
        // 规则2：优先创建可以相邻合并的位置，如果没有则开启规则1
        bool ruleTwoMatch = true;
        if (hasScoreNum > RULE_2_NUM) {
            ruleInfo += "满足【规则2】\r\n";
            // Range(0, 2) yields 0 or 1, giving the 50% split.
            int random2 = UnityEngine.Random.Range(0, 2);
            if (random2 == 1) {
                ruleTwoMatch = false;
                bool matched = false;
                ruleInfo += "50%选择可合成\r\n";
                // 如果规则2匹配，查找首个符合规则的格子，否则转入规则1重新查找
                for (int i = 0; i < gridList.Count; i++) {
                    // Tries the new value on each empty cell i in turn and asks whether any other
                    // empty cell j would then see two equal tiles; the first such i wins, which is
                    // i = 0 whenever the board already offers such a j.
                    gridList[i].PseudoScore = originSumList[0];
                    for (int j = 0; j < gridList.Count; j++) {
                        if (i != j) {
                            matched = CanAdd(gridList[j]);
                            if (matched) {
                                valuableList[0] = i;
                                ruleInfo += "可合成格子位置为：" + gridList[i].Index.ToString();
                                break;
                            }
                        }
                    }
                    // Restores the pseudo value so later checks see the real board.
                    gridList[i].PseudoScore = gridList[i].Score;
                    if (matched) {
                        break;
                    }
                }
                if (!matched) {
                    ruleTwoMatch = true;
                    ruleInfo += "没找到可合成格子";
                }
            }
            else {
                ruleInfo += "50%不选择可合成，转入【规则1】\r\n";
            }
        }

        // 规则1：如果规则2未匹配，且规则1匹配，则查找首个符合规则的格子，否则规则1失效
        if (hasScoreNum > RULE_1_NUM && ruleTwoMatch && valuableList.Count > 0) {
            ruleInfo += "满足【规则1】\r\n";
            var canAdd = CanAdd(gridList[valuableList[0]]);
            ruleInfo += "格子位置为：" + gridList[valuableList[0]].Index.ToString() + "\r\n";
            if (canAdd) {
                ruleInfo += "存在可合成路线，重新创建\r\n";
                valuableList = MathUtil.RandomSome(gridList.Count, num);
            }
            else {
                ruleInfo += "不阻挡可合成路线\r\n";
            }
        }

        //生成grid
        int hasUsedIndex = 0;
        int includeIndex = 0;
        foreach (var item in gridList) {
            if (valuableList.Contains(hasUsedIndex)) {
                item.Score = originSumList[includeIndex];
                includeIndex++;
            }
            hasUsedIndex++;
        }

        PGDebugUtil.Log(ruleInfo);
    }

    /// <summary>
    /// True when clicking this cell would meet the same nonzero PseudoScore first in at least two
    /// directions; the cell's own value plays no part.
    /// </summary>
    private bool CanAdd(GridChar grid) {
        var data = Visit(grid);
        var addendData = PopVisit(data);
        int minDuplicateNum = 0;
        foreach (var outer in addendData) {
            foreach (var inner in addendData) {
                if (outer.Value.PseudoScore == inner.Value.PseudoScore && outer.Key != inner.Key) {
                    if (outer.Value.PseudoScore < minDuplicateNum || minDuplicateNum == 0) {
                        minDuplicateNum = outer.Value.PseudoScore;
                    }
                }
            }
        }
        return minDuplicateNum != 0;
    }

    /// <summary>
    /// Smallest nonzero score, or 0 on an empty board: while score is 0 any value replaces it,
    /// afterwards only smaller nonzero ones.
    /// </summary>
    private int GetMinScore() {
        int score = 0;
        foreach (var item in dicGrid) {
            if (item.Value.Score < score && item.Value.Score != 0 || score == 0) {
                score = item.Value.Score;
            }
        }
        return score;
    }

    private int GetMaxScore() {
        int score = 0;
        foreach (var item in dicGrid) {
            if (item.Value.Score > score) {
                score = item.Value.Score;
            }
        }
        return score;
    }

    private void CreateRandomGridByRule() {
        var section = GetSectionByRule();
        int min = section[0];
        int max = section[1];
        CreateRandomGrid(min, max, 1);
    }

    /// <summary>
    /// Returns [lowest, highest] spawn values: highest is max(256, top tile) / 64, lowest lowers
    /// the smallest tile's exponent by a shift, clamped to 0..min2.
    /// </summary>
    private List<int> GetSectionByRule() {
        var rule = new List<int>(2);
        int min = GetMinScore();
        int max = GetMaxScore();
        max = Math.Max(MAX_SCORE_MIN, max); // 默认数据影响规则计算
        int maxReduce = max / MAX_SCORE_DIVISOR;
        int minResult = min;
        // A smallest tile of 1 is kept as it is.
        if (min != 1) {
            var min2 = (int)Math.Log(min, 2);
            var max2 = (int)Math.Log(max, 2);
            var maxMin2 = (int)Math.Log(MAX_SCORE_MIN, 2);
            // min 2, max 256: min2 1, max2 8, shift (8 + 2 - 8) / 2 = 1, result 2^0 = 1, section
            // [1, 4]. min 16, max 4096: shift (8 + 8 - 12) / 2 = 2, result 4, section [4, 64]. min
            // 2, max 8192: max2 13 rounds to 14, shift -2 gives 3, clamped back to 1, result 2.
            minResult = min2 - (maxMin2 + min2 * 2 - (max2 + max2 % 2))/2;
            minResult = Math.Max(0, minResult);
            minResult = Math.Min(min2, minResult);
            minResult = (int)Math.Pow(2, minResult);
        }
        rule.Add(minResult);
        rule.Add(maxReduce);
        return rule;
    }

    private int HasScoreNum() {
        int num = 0;
        foreach (var item in dicGrid) {
            if (item.Value.Score != 0) {
                num++;
            }
        }
        return num;
    }

    private bool HasScore0() {
        bool has0 = false;
        foreach (var item in dicGrid) {
            if (item.Value.Score == 0) {
                has0 = true;
                break;
            }
        }
        return has0;
    }

    /// <summary>
    /// Stored as 1 or 0; TryGameOver flips it on every call, so full boards alternate between the
    /// confirm view and the real game over, starting with the confirm view after ResetData or
    /// InitNewHand.
    /// </summary>
    private bool IsFirstGameOver {
        get {
            return StorageUtil.GetInt(ArenaConfig.STOREGE_ISFIRST_GAMEOVER) == 1;
        }
        set {
            StorageUtil.SetInt(ArenaConfig.STOREGE_ISFIRST_GAMEOVER, value ? 1 : 0);
        }
    }
    public void TryGameOver() {
        if (IsFirstGameOver) {
            // Game Over 弹窗
            UIManager.Instance.OpenView("confirmad");
        }
        else {
            TryPlayAdShort();
        }
        IsFirstGameOver = !IsFirstGameOver;
    }


    [NonSerializedAttribute]
    private bool hasPlayedAd = false;
    /// <summary>
    /// Plays at most every other call: after a play the next call only clears the flag, otherwise
    /// draws 0 to 79 of 100 play. GameOver runs either way.
    /// </summary>
    private void TryPlayAdShort(){
        if (!hasPlayedAd) {
            int ranInt = UnityEngine.Random.Range(0, 100);
            if (ranInt < AD_CHANCE) {
                PlayAdShort();
                hasPlayedAd = true;
            }
        }
        else {
            hasPlayedAd = false;
        }
        GameOver();
    }

    private void PlayAdShort() {
        Debug.Log("PlayAdShort");
    }

    private void PlayAdLong() {
        Debug.Log("PlayAdLong");
    }

    /// <summary>
    /// Clears the save flag so the next InitData starts fresh instead of loading this board, then
    /// reports the result, shows the score view and offers a page ad if one is loaded.
    /// </summary>
    private void GameOver() {
        tip.text = "Game Over!";
        ClearSave();

        // 弹窗
        ScoreView scoreView = (ScoreView)UIManager.Instance.OpenView("score");
        scoreView.SetData(_scoreModel);

        VelnoVia.LogGameOver(_scoreModel.Score.ToString(), _scoreModel.Best.ToString(), 
                          GetMaxScore().ToString(), GameDataToJson());
        if (VelnoVia.IsAdLoaded(VelnoViaAdsType.PageAds)) {
            VelnoVia.ShowAd(VelnoViaAdsType.PageAds);
        }

        Util.ShowRate();
        AudioManager.Instance.Play("gameOver");

    }
    /// <summary>
    /// A new best is written to storage at once, not only at game over.
    /// </summary>
    private void UpdateScore(int score) {
        int curScore = _scoreModel.Score;
        int best = _scoreModel.Best;
        var value = curScore + score;
        _scoreModel.Score = value;
        if (value > best) {
            _scoreModel.Best = value;
            _scoreModel.IsNewRecord = true;
            StorageUtil.SetInt(ArenaConfig.STOREGE_BEST, value);
        }
        UpdateScoreText();
    }
    private void UpdateScoreText() {
        cur.text = _scoreModel.Score.ToString();
        best.text = _scoreModel.Best.ToString();
    }

    private void Setting() {
        UIManager.Instance.OpenView("setting");
    }


    private void Cache() {
        dicGridLast = new Dictionary<string, int>();
        foreach (var item in dicGrid) {
            dicGridLast.Add(item.Key, item.Value.Score);
        }
    }

    /// <summary>
    /// Restores cell scores only; the score model and texts stay as they are.
    /// </summary>
    private void Revert() {
        foreach (var item in dicGrid) {
            if (dicGridLast.ContainsKey(item.Key)) {
                item.Value.Score = dicGridLast[item.Key];
            }
        }
    }

    /// <summary>
    /// One entry per cell; LoadData reads it back expecting Name and Score keys.
    /// </summary>
    private string GameDataToJson() {
        List<GridCharSDK> list = new List<GridCharSDK>();
        foreach (var item in dicGrid) {
            list.Add(item.Value.ToSDKData());
        }
        return JsonFx.Serialization.JsonWriter.Serialize(list);
    }

    public void LoadData() {
        var gridJson = StorageUtil.GetString("grids");
        var gridData = JsonFx.Serialization.JsonReader.Deserialize<object>(gridJson);

        // Each entry's Name selects the cell and its Score is unboxed straight to int.
        foreach (Dictionary<string, object> item in gridData as Array) {
            dicGrid[item["Name"].ToString()].Score = (int)item["Score"];
        }

        var scoreJson = StorageUtil.GetString("scoreModel");
        var scoreData = JsonFx.Serialization.JsonReader.Deserialize<object>(scoreJson) as Dictionary<string, object>;

        // A failed parse is logged and leaves the values already set.
        try {
            _scoreModel.Score = int.Parse(scoreData["Score"].ToString());
            _scoreModel.Best = int.Parse(scoreData["Best"].ToString());
            _scoreModel.IsNewRecord = bool.Parse(scoreData["IsNewRecord"].ToString());
        } catch {
            PGDebugUtil.Log("[error]转换分数报错");
        }
        // false so restoring a game opens no goal popup.
        UpdateText(false);
        UpdateScoreText();
    }


    private void SaveData() {
        StorageUtil.SetInt(ArenaConfig.STOREGE_HAS_SAVE, 1);
        StorageUtil.SetString("grids", GameDataToJson());
        StorageUtil.SetString("scoreModel", JsonFx.Serialization.JsonWriter.Serialize(_scoreModel));
    }

    private void ClearSave() {
        // Only the flag is cleared; the stored JSON stays but InitData no longer reads it.
        StorageUtil.SetInt(ArenaConfig.STOREGE_HAS_SAVE, 0);
    }

    private int _newHandStep;
    /// <summary>
    /// Step 5 places 1s at grid06 and grid46, which lie on the BottomRight and TopRight rays from
    /// grid24, so the first guided click merges two 1s; grid11 and grid31 serve later steps.
    /// </summary>
    private void InitNewHand() {
        _newHandStep = 5;
        CreateFixedGrid(new Vector2(0, 6), 1);
        CreateFixedGrid(new Vector2(1, 1), 2);
        CreateFixedGrid(new Vector2(3, 1), 1);
        CreateFixedGrid(new Vector2(4, 6), 1);
        var pos = dicGrid["grid24"].GO.transform.localPosition;
        guide.transform.localPosition = pos;
        guide.SetActive(true);
        CreateLine(pos, dicGrid["grid46"].GO.transform.localPosition, Direct.TopRight);
        CreateLine(pos, dicGrid["grid06"].GO.transform.localPosition, Direct.BottomRight);

        IsFirstGameOver = true;
    }

    private int _lineIndex;
    private void ClearLine() {
        for (int i = 0; i < lines.Count; i++) {
            lines[i].gameObject.SetActive(false);
        }
        ball.gameObject.SetActive(false);
        _lineIndex = 0;
    }

    /// <summary>
    /// Takes the next of the six line images, so at most six lines fit between ClearLine calls; the
    /// line starts at targetPos, spans the distance to edgePos, is turned to the direction, and the
    /// ball sits on the target.
    /// </summary>
    private Image CreateLine(Vector3 targetPos, Vector3 edgePos, Direct direct) {
        var line = lines[_lineIndex++];
        line.transform.localPosition = targetPos;
        line.gameObject.SetActive(true);
        line.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (targetPos - edgePos).magnitude);
        line.transform.localRotation = Quaternion.Euler(0, 0, GetRotationZ(direct));
        ball.transform.localPosition = targetPos;
        ball.gameObject.SetActive(true);
        return line;
    }
}
