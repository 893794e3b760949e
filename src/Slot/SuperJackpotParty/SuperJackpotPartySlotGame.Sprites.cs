/*
 * Builds every sprite, anchor point and hit rectangle that this slot game draws, after letting the
 * base class build its own. Most positions are fractions of the screen; a few are converted from
 * pixel values by dividing by SCREEN_WIDTH and SCREEN_HEIGHT. The 43 bonus presents are set up
 * first. Their positions are nudged for indices listed in reds, purples and yellows, then sprites
 * and hit rects are built from the nudged values, and then the red and purple nudges are undone.
 * Two CONFIG_useReducedGraphics branches decide which banner, character and pooper fields this
 * call assigns. The dance animations read the dance background sprite's position, so that sprite
 * has to be created before them, as it is below.
 */
using RENNOTIA.Foundation.Slot;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.SuperJackpotParty
{
    public partial class SuperJackpotPartySlotGame : OBDERELFiveReelSlotGame
    {
        /// <summary>
        /// Fills fields and array slots that must already exist. m_pBonusPresentPosition,
        /// m_pBonusPresentSprite and m_pBonusPresentRect need at least 43 slots each, and the
        /// textures and tilemaps must be loaded before this call. The method also reads
        /// m_eSlotType, credits, win amount, bet per line and denomination to place and label
        /// sprites.
        /// </summary>
        public override void InitPhantomSprites()
        {
            // The base version runs first. For any field that both set, the value assigned below
            // is the one left in place when this method returns.
            base.InitPhantomSprites();
            // The present cells form a frame on a grid of nine columns and seven rows. Columns run
            // from x 0.22421876 to 0.77421874, about 0.06875 apart, and rows run from y 0.0625 to
            // 0.6458333, about 0.0972 apart. Indices 42 down to 31 fill the two rightmost columns
            // in pairs, starting from the top row. The next runs right to left: 30–26 along the
            // second row, 25–19 along the first row and 18–14 along the top row. The rest fill the
            // two leftmost columns. Columns three to seven of rows three to six stay empty, so 63
            // − 20 = 43 cells.
            this.m_pBonusPresentPosition[42] = new PhantomPoint(0.77421874f, 0.6458333f);
            this.m_pBonusPresentPosition[41] = new PhantomPoint(0.7054688f, 0.6458333f);
            this.m_pBonusPresentPosition[40] = new PhantomPoint(0.77421874f, 0.5486111f);
            this.m_pBonusPresentPosition[39] = new PhantomPoint(0.7054688f, 0.5486111f);
            this.m_pBonusPresentPosition[38] = new PhantomPoint(0.77421874f, 0.4513889f);
            this.m_pBonusPresentPosition[37] = new PhantomPoint(0.7054688f, 0.4513889f);
            this.m_pBonusPresentPosition[36] = new PhantomPoint(0.77421874f, 0.35416666f);
            this.m_pBonusPresentPosition[35] = new PhantomPoint(0.7054688f, 0.35416666f);
            this.m_pBonusPresentPosition[34] = new PhantomPoint(0.77421874f, 0.25694445f);
            this.m_pBonusPresentPosition[33] = new PhantomPoint(0.7054688f, 0.25694445f);
            this.m_pBonusPresentPosition[32] = new PhantomPoint(0.77421874f, 0.15972222f);
            this.m_pBonusPresentPosition[31] = new PhantomPoint(0.7054688f, 0.15972222f);
            this.m_pBonusPresentPosition[30] = new PhantomPoint(0.63671875f, 0.15972222f);
            this.m_pBonusPresentPosition[29] = new PhantomPoint(0.5679687f, 0.15972222f);
            this.m_pBonusPresentPosition[28] = new PhantomPoint(0.49921876f, 0.15972222f);
            this.m_pBonusPresentPosition[27] = new PhantomPoint(0.43046874f, 0.15972222f);
            this.m_pBonusPresentPosition[26] = new PhantomPoint(0.36171874f, 0.15972222f);
            this.m_pBonusPresentPosition[25] = new PhantomPoint(0.77421874f, 0.0625f);
            this.m_pBonusPresentPosition[24] = new PhantomPoint(0.7054688f, 0.0625f);
            this.m_pBonusPresentPosition[23] = new PhantomPoint(0.63671875f, 0.0625f);
            this.m_pBonusPresentPosition[22] = new PhantomPoint(0.5679687f, 0.0625f);
            this.m_pBonusPresentPosition[21] = new PhantomPoint(0.49921876f, 0.0625f);
            this.m_pBonusPresentPosition[20] = new PhantomPoint(0.43046874f, 0.0625f);
            this.m_pBonusPresentPosition[19] = new PhantomPoint(0.36171874f, 0.0625f);
            this.m_pBonusPresentPosition[18] = new PhantomPoint(0.63671875f, 0.6458333f);
            this.m_pBonusPresentPosition[17] = new PhantomPoint(0.5679687f, 0.6458333f);
            this.m_pBonusPresentPosition[16] = new PhantomPoint(0.49921876f, 0.6458333f);
            this.m_pBonusPresentPosition[15] = new PhantomPoint(0.43046874f, 0.6458333f);
            this.m_pBonusPresentPosition[14] = new PhantomPoint(0.36171874f, 0.6458333f);
            // WHACK_STATE_TRANS_OUT and WHACK_STATE_SELECTING serve only as array indices here and
            // on the matching sprite and rect lines. Whatever values they hold decide which
            // entries get the top two cells of the second column, so changing either constant
            // moves those cells.
            this.m_pBonusPresentPosition[WHACK_STATE_TRANS_OUT] = new PhantomPoint(0.29296875f, 0.6458333f);
            this.m_pBonusPresentPosition[WHACK_STATE_SELECTING] = new PhantomPoint(0.29296875f, 0.5486111f);
            this.m_pBonusPresentPosition[11] = new PhantomPoint(0.29296875f, 0.4513889f);
            this.m_pBonusPresentPosition[10] = new PhantomPoint(0.29296875f, 0.35416666f);
            this.m_pBonusPresentPosition[9] = new PhantomPoint(0.29296875f, 0.25694445f);
            this.m_pBonusPresentPosition[8] = new PhantomPoint(0.29296875f, 0.15972222f);
            this.m_pBonusPresentPosition[7] = new PhantomPoint(0.29296875f, 0.0625f);
            this.m_pBonusPresentPosition[6] = new PhantomPoint(0.22421876f, 0.6458333f);
            this.m_pBonusPresentPosition[5] = new PhantomPoint(0.22421876f, 0.5486111f);
            this.m_pBonusPresentPosition[4] = new PhantomPoint(0.22421876f, 0.4513889f);
            this.m_pBonusPresentPosition[3] = new PhantomPoint(0.22421876f, 0.35416666f);
            this.m_pBonusPresentPosition[2] = new PhantomPoint(0.22421876f, 0.25694445f);
            this.m_pBonusPresentPosition[1] = new PhantomPoint(0.22421876f, 0.15972222f);
            this.m_pBonusPresentPosition[0] = new PhantomPoint(0.22421876f, 0.0625f);
            // Applies per-index offsets before the sprites and rects are built. An index listed in
            // reds has y reduced by 0.0069444445, one in purples has y raised by 0.0013888889, and
            // one in yellows has x raised by 0.00234375. The inner loops read 8, 14 and 8 entries,
            // so those arrays must hold at least that many. An index listed twice, or in more than
            // one array, receives every matching offset.
            for (int i = 0; i < 43; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if (i == SuperJackpotPartySlotGame.reds[j])
                    {
                        // Worked example: an index in reds whose y is 0.4513889 goes to 0.44444445
                        // here. The undo loop further down brings it back to about 0.4513889.
                        this.m_pBonusPresentPosition[i].y = this.m_pBonusPresentPosition[i].y - 0.0069444445f;
                    }
                }
                for (int k = 0; k < 14; k++)
                {
                    if (i == SuperJackpotPartySlotGame.purples[k])
                    {
                        this.m_pBonusPresentPosition[i].y = this.m_pBonusPresentPosition[i].y + 0.0013888889f;
                    }
                }
                for (int l = 0; l < 8; l++)
                {
                    if (i == SuperJackpotPartySlotGame.yellows[l])
                    {
                        // Yellow x offsets are not undone anywhere in this method. A yellow entry
                        // at x 0.5679687 therefore keeps x of about 0.57031245 in
                        // m_pBonusPresentPosition after the call.
                        this.m_pBonusPresentPosition[i].x = this.m_pBonusPresentPosition[i].x + 0.00234375f;
                    }
                }
            }
            // tile0 to tile3 index m_pBonusPresentTilemap, so each present is built from one of
            // its first four tilemaps. That array needs at least four entries.
            int tile0 = 0;
            int tile1 = 1;
            int tile2 = 2;
            int tile3 = 3;
            // The tilemap for each index is listed by hand with no formula. The sprite, position
            // and rect arrays all share the same index, so to change a cell's look, edit that
            // cell's line here.
            this.m_pBonusPresentSprite[42] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[41] = new PhantomSprite(this.m_pBonusPresentTilemap[tile1]);
            this.m_pBonusPresentSprite[40] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[39] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[38] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[37] = new PhantomSprite(this.m_pBonusPresentTilemap[tile1]);
            this.m_pBonusPresentSprite[36] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[35] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[34] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[33] = new PhantomSprite(this.m_pBonusPresentTilemap[tile1]);
            this.m_pBonusPresentSprite[32] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[31] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[30] = new PhantomSprite(this.m_pBonusPresentTilemap[tile1]);
            this.m_pBonusPresentSprite[29] = new PhantomSprite(this.m_pBonusPresentTilemap[tile0]);
            this.m_pBonusPresentSprite[28] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[27] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[26] = new PhantomSprite(this.m_pBonusPresentTilemap[tile1]);
            this.m_pBonusPresentSprite[25] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[24] = new PhantomSprite(this.m_pBonusPresentTilemap[tile1]);
            this.m_pBonusPresentSprite[23] = new PhantomSprite(this.m_pBonusPresentTilemap[tile0]);
            this.m_pBonusPresentSprite[22] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[21] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[20] = new PhantomSprite(this.m_pBonusPresentTilemap[tile1]);
            this.m_pBonusPresentSprite[19] = new PhantomSprite(this.m_pBonusPresentTilemap[tile0]);
            this.m_pBonusPresentSprite[18] = new PhantomSprite(this.m_pBonusPresentTilemap[tile0]);
            this.m_pBonusPresentSprite[17] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[16] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[15] = new PhantomSprite(this.m_pBonusPresentTilemap[tile1]);
            this.m_pBonusPresentSprite[14] = new PhantomSprite(this.m_pBonusPresentTilemap[tile0]);
            this.m_pBonusPresentSprite[WHACK_STATE_TRANS_OUT] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[WHACK_STATE_SELECTING] = new PhantomSprite(this.m_pBonusPresentTilemap[tile0]);
            this.m_pBonusPresentSprite[11] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[10] = new PhantomSprite(this.m_pBonusPresentTilemap[tile0]);
            this.m_pBonusPresentSprite[9] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[8] = new PhantomSprite(this.m_pBonusPresentTilemap[tile0]);
            this.m_pBonusPresentSprite[7] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[6] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[5] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[4] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[3] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[2] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            this.m_pBonusPresentSprite[1] = new PhantomSprite(this.m_pBonusPresentTilemap[tile3]);
            this.m_pBonusPresentSprite[0] = new PhantomSprite(this.m_pBonusPresentTilemap[tile2]);
            // Centres every present sprite on its nudged position and puts it on tile 0, fade
            // level 0 and scale 1.1. Each index from 0 to 42 must have been assigned in the block
            // above, or this loop has nothing valid to call into.
            for (int m = 0; m < 43; m++)
            {
                this.m_pBonusPresentSprite[m].SetMidPosition(this.m_pBonusPresentPosition[m]);
                this.m_pBonusPresentSprite[m].SetCurrentTile(0);
                this.m_pBonusPresentSprite[m].SetFadeLevel(0f);
                this.m_pBonusPresentSprite[m].SetScale(1.1f);
            }
            // Each hit rectangle is built from the nudged coordinates passed as plain floats, so
            // the undo loop below does not change it. The origin sits 0.034375 less in x and
            // 0.048611112 less in y than the centre, with width 0.05625 and height 0.094444446.
            // Worked example: index 0 at (0.22421876, 0.0625), with no offsets, spans x 0.18984376
            // to 0.24609376 and y 0.013888888 to 0.10833333.
            this.m_pBonusPresentRect[42] = new PhantomRect(this.m_pBonusPresentPosition[42].x - 0.034375f, this.m_pBonusPresentPosition[42].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[41] = new PhantomRect(this.m_pBonusPresentPosition[41].x - 0.034375f, this.m_pBonusPresentPosition[41].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[40] = new PhantomRect(this.m_pBonusPresentPosition[40].x - 0.034375f, this.m_pBonusPresentPosition[40].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[39] = new PhantomRect(this.m_pBonusPresentPosition[39].x - 0.034375f, this.m_pBonusPresentPosition[39].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[38] = new PhantomRect(this.m_pBonusPresentPosition[38].x - 0.034375f, this.m_pBonusPresentPosition[38].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[37] = new PhantomRect(this.m_pBonusPresentPosition[37].x - 0.034375f, this.m_pBonusPresentPosition[37].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[36] = new PhantomRect(this.m_pBonusPresentPosition[36].x - 0.034375f, this.m_pBonusPresentPosition[36].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[35] = new PhantomRect(this.m_pBonusPresentPosition[35].x - 0.034375f, this.m_pBonusPresentPosition[35].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[34] = new PhantomRect(this.m_pBonusPresentPosition[34].x - 0.034375f, this.m_pBonusPresentPosition[34].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[33] = new PhantomRect(this.m_pBonusPresentPosition[33].x - 0.034375f, this.m_pBonusPresentPosition[33].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[32] = new PhantomRect(this.m_pBonusPresentPosition[32].x - 0.034375f, this.m_pBonusPresentPosition[32].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[31] = new PhantomRect(this.m_pBonusPresentPosition[31].x - 0.034375f, this.m_pBonusPresentPosition[31].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[30] = new PhantomRect(this.m_pBonusPresentPosition[30].x - 0.034375f, this.m_pBonusPresentPosition[30].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[29] = new PhantomRect(this.m_pBonusPresentPosition[29].x - 0.034375f, this.m_pBonusPresentPosition[29].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[28] = new PhantomRect(this.m_pBonusPresentPosition[28].x - 0.034375f, this.m_pBonusPresentPosition[28].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[27] = new PhantomRect(this.m_pBonusPresentPosition[27].x - 0.034375f, this.m_pBonusPresentPosition[27].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[26] = new PhantomRect(this.m_pBonusPresentPosition[26].x - 0.034375f, this.m_pBonusPresentPosition[26].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[25] = new PhantomRect(this.m_pBonusPresentPosition[25].x - 0.034375f, this.m_pBonusPresentPosition[25].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[24] = new PhantomRect(this.m_pBonusPresentPosition[24].x - 0.034375f, this.m_pBonusPresentPosition[24].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[23] = new PhantomRect(this.m_pBonusPresentPosition[23].x - 0.034375f, this.m_pBonusPresentPosition[23].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[22] = new PhantomRect(this.m_pBonusPresentPosition[22].x - 0.034375f, this.m_pBonusPresentPosition[22].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[21] = new PhantomRect(this.m_pBonusPresentPosition[21].x - 0.034375f, this.m_pBonusPresentPosition[21].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[20] = new PhantomRect(this.m_pBonusPresentPosition[20].x - 0.034375f, this.m_pBonusPresentPosition[20].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[19] = new PhantomRect(this.m_pBonusPresentPosition[19].x - 0.034375f, this.m_pBonusPresentPosition[19].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[18] = new PhantomRect(this.m_pBonusPresentPosition[18].x - 0.034375f, this.m_pBonusPresentPosition[18].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[17] = new PhantomRect(this.m_pBonusPresentPosition[17].x - 0.034375f, this.m_pBonusPresentPosition[17].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[16] = new PhantomRect(this.m_pBonusPresentPosition[16].x - 0.034375f, this.m_pBonusPresentPosition[16].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[15] = new PhantomRect(this.m_pBonusPresentPosition[15].x - 0.034375f, this.m_pBonusPresentPosition[15].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[14] = new PhantomRect(this.m_pBonusPresentPosition[14].x - 0.034375f, this.m_pBonusPresentPosition[14].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[WHACK_STATE_TRANS_OUT] = new PhantomRect(this.m_pBonusPresentPosition[WHACK_STATE_TRANS_OUT].x - 0.034375f, this.m_pBonusPresentPosition[WHACK_STATE_TRANS_OUT].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[WHACK_STATE_SELECTING] = new PhantomRect(this.m_pBonusPresentPosition[WHACK_STATE_SELECTING].x - 0.034375f, this.m_pBonusPresentPosition[WHACK_STATE_SELECTING].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[11] = new PhantomRect(this.m_pBonusPresentPosition[11].x - 0.034375f, this.m_pBonusPresentPosition[11].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[10] = new PhantomRect(this.m_pBonusPresentPosition[10].x - 0.034375f, this.m_pBonusPresentPosition[10].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[9] = new PhantomRect(this.m_pBonusPresentPosition[9].x - 0.034375f, this.m_pBonusPresentPosition[9].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[8] = new PhantomRect(this.m_pBonusPresentPosition[8].x - 0.034375f, this.m_pBonusPresentPosition[8].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[7] = new PhantomRect(this.m_pBonusPresentPosition[7].x - 0.034375f, this.m_pBonusPresentPosition[7].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[6] = new PhantomRect(this.m_pBonusPresentPosition[6].x - 0.034375f, this.m_pBonusPresentPosition[6].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[5] = new PhantomRect(this.m_pBonusPresentPosition[5].x - 0.034375f, this.m_pBonusPresentPosition[5].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[4] = new PhantomRect(this.m_pBonusPresentPosition[4].x - 0.034375f, this.m_pBonusPresentPosition[4].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[3] = new PhantomRect(this.m_pBonusPresentPosition[3].x - 0.034375f, this.m_pBonusPresentPosition[3].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[2] = new PhantomRect(this.m_pBonusPresentPosition[2].x - 0.034375f, this.m_pBonusPresentPosition[2].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[1] = new PhantomRect(this.m_pBonusPresentPosition[1].x - 0.034375f, this.m_pBonusPresentPosition[1].y - 0.048611112f, 0.05625f, 0.094444446f);
            this.m_pBonusPresentRect[0] = new PhantomRect(this.m_pBonusPresentPosition[0].x - 0.034375f, this.m_pBonusPresentPosition[0].y - 0.048611112f, 0.05625f, 0.094444446f);
            // Reverses the red and purple y offsets with the same amounts and opposite signs.
            // m_pBonusPresentPosition again holds the listed y values, while the rects keep the
            // shifted ones. Because this is float arithmetic, a restored y can differ from its
            // literal by a rounding error. Entries listed more than once are reversed as many
            // times as they were nudged.
            for (int n = 0; n < 43; n++)
            {
                for (int redIndex = 0; redIndex < 8; redIndex++)
                {
                    if (n == SuperJackpotPartySlotGame.reds[redIndex])
                    {
                        this.m_pBonusPresentPosition[n].y = this.m_pBonusPresentPosition[n].y + 0.0069444445f;
                    }
                }
                for (int purpleIndex = 0; purpleIndex < 14; purpleIndex++)
                {
                    if (n == SuperJackpotPartySlotGame.purples[purpleIndex])
                    {
                        this.m_pBonusPresentPosition[n].y = this.m_pBonusPresentPosition[n].y - 0.0013888889f;
                    }
                }
            }
            // A shared anchor for the full-board animations, taken from the reel plate of
            // m_eSlotType. It adds 0.3125 to the plate's minimum x, which is mid x minus half the
            // draw width. It subtracts 0.41666666 from mid y plus half the draw height. Worked
            // example: a plate with mid (0.5, 0.5), width 0.6 and height 0.8 gives x 0.5 − 0.3 +
            // 0.3125 = 0.5125 and y 0.5 + 0.4 − 0.41666666 ≈ 0.48333334.
            PhantomPoint reelPlateDisplayMidPosition = new PhantomPoint(SlotUtilityFunctions.GetReelPlateMidCoord(this.m_eSlotType).x - SlotUtilityFunctions.GetReelPlateDrawWidth(this.m_eSlotType) / 2f + 0.3125f, SlotUtilityFunctions.GetReelPlateMidCoord(this.m_eSlotType).y + SlotUtilityFunctions.GetReelPlateDrawHeight(this.m_eSlotType) / 2f - 0.41666666f);
            // The credits text is formatted from m_iCredits, the current denomination and
            // m_iBetPerLine as they stand at this call. CONFIG_usingCredits is passed once negated
            // and once as is, and the dashboard credits font is used.
            this.creditsTextSprite = new PhantomSprite(PhantomSlotUtil.GetCreditsString(this.m_iCredits, this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine), this.obderelDashboardCreditsFont);
            this.creditsTextSprite.SetMidPosition(0.2828125f, 0.74027777f);
            this.creditsTextSprite.SetScale(1.2f);
            // DimCube wraps a new PhantomTexture built from textureDimCube. It starts at fade
            // level 1 and scale 2, and this method gives it no position.
            this.DimCube = new PhantomSprite(new PhantomTexture(this.textureDimCube));
            this.DimCube.SetFadeLevel(1f);
            this.DimCube.SetScale(2f);
            // The label shows m_iPresentMultiplier1 as decimal text, as the value stands when this
            // method runs.
            this.MultPickText = new PhantomSprite(this.m_iPresentMultiplier1.ToString(), this.FavorFont);
            this.MultPickText.SetMidPosition(0.4921875f, 0.30833334f);
            this.m_pBalloonMassSprite = new PhantomSprite(this.m_pBalloonMassTexture);
            this.m_pBalloonMassSprite.SetFadeLevel(0f);
            // A y of 1.5 lies beyond the 0-to-1 range used by the on-screen positions in this
            // method, so the balloon mass starts outside that area at fade level 0.
            this.m_pBalloonMassSprite.SetMidPosition(0.5f, 1.5f);
            // SetYScale stretches the balloon mass only along y, by 1.4.
            this.m_pBalloonMassSprite.SetYScale(1.4f);
            this.m_pBillyPartySprite = new PhantomSprite(this.m_pBillyPartyTilemap);
            this.m_pBillyPartySprite.SetFadeLevel(0f);
            this.m_pBillyPartySprite.SetMidPosition(0.5980469f, 0.4097222f);
            // The bonus win label and the total bet label start with empty text at fade level 0.
            // They share y 0.77569443 and scale 1.5, sit at x 0.6820313 and 0.25078124, and are
            // placed with SetMidPositionXY rather than SetMidPosition.
            this.m_pBonusCreditsWonSprite = new PhantomSprite(string.Empty, this.payInfoFont);
            this.m_pBonusCreditsWonSprite.SetFadeLevel(0f);
            this.m_pBonusCreditsWonSprite.SetMidPositionXY(0.6820313f, 0.77569443f);
            this.m_pBonusCreditsWonSprite.SetScale(1.5f);
            this.m_pBonusTotalBetSprite = new PhantomSprite(string.Empty, this.payInfoFont);
            this.m_pBonusTotalBetSprite.SetFadeLevel(0f);
            this.m_pBonusTotalBetSprite.SetMidPositionXY(0.25078124f, 0.77569443f);
            this.m_pBonusTotalBetSprite.SetScale(1.5f);
            this.m_pCindyPartySprite = new PhantomSprite(this.m_pCindyPartyTilemap);
            this.m_pCindyPartySprite.SetFadeLevel(0f);
            this.m_pCindyPartySprite.SetMidPosition(0.3894531f, 0.40625f);
            // Starts at fade level 1. Its mid position is read by all nine dance animations
            // further down, so it must be created and placed before them. Moving it here moves
            // them too.
            this.m_pDancePartyBackgroundSprite = new PhantomSprite(this.m_pDancePartyBackgroundTexture);
            this.m_pDancePartyBackgroundSprite.SetFadeLevel(1f);
            this.m_pDancePartyBackgroundSprite.SetMidPosition(0.5078125f, 0.41666666f);
            // The dance counter starts as the text "0" with colour components (0, 1, 0, 1). Its y
            // is 0.02777777 less than the meter's y of 0.7270833.
            this.m_pDancePartyCounterSprite = new PhantomSprite("0", this.m_pDanceFont);
            this.m_pDancePartyCounterSprite.SetFadeLevel(1f);
            this.m_pDancePartyCounterSprite.SetMidPosition(0.5f, 0.69930553f);
            this.m_pDancePartyCounterSprite.SetColor(new PhantomColor(0f, 1f, 0f, 1f));
            this.m_pDancePartyMeterSprite = new PhantomSprite(this.m_pDancePartyMeterTexture);
            this.m_pDancePartyMeterSprite.SetFadeLevel(1f);
            this.m_pDancePartyMeterSprite.SetMidPosition(0.5f, 0.7270833f);
            // The count comes from m_pExtraBalloonSprite.Length, and m_pExtraBalloonTexture is
            // read at the same index, so the texture array must be at least as long. Each balloon
            // starts at (0.5, 1.5) and fade level 0, like the balloon mass.
            for (int balloonIndex = 0; balloonIndex < this.m_pExtraBalloonSprite.Length; balloonIndex++)
            {
                this.m_pExtraBalloonSprite[balloonIndex] = new PhantomSprite(this.m_pExtraBalloonTexture[balloonIndex]);
                this.m_pExtraBalloonSprite[balloonIndex].SetFadeLevel(0f);
                this.m_pExtraBalloonSprite[balloonIndex].SetMidPosition(0.5f, 1.5f);
            }
            this.m_pGameLogoSprite = new PhantomSprite(this.m_pGameLogoTexture);
            // x follows the reel plate's mid x for the current m_eSlotType, while y is fixed at
            // 0.0875.
            this.m_pGameLogoSprite.SetMidPosition(SlotUtilityFunctions.GetReelPlateMidCoord(this.m_eSlotType).x, 0.0875f);
            // With reduced graphics, two banner sprites share one tilemap, and the second shows
            // tile 1. The three characters use single textures placed from pixel values. The else
            // branch assigns a different set of fields, so this call leaves the other branch's
            // fields as they were.
            if (SuperJackpotPartySlotGame.CONFIG_useReducedGraphics)
            {
                this.m_pInfoBannerSprite1 = new PhantomSprite(this.m_pInfoBannerTilemap);
                this.m_pInfoBannerSprite1.SetFadeLevel(0f);
                // Both reduced banners sit 0.0045 less than the plate's mid x. With a mid x of 0.5
                // that is 0.4955, while the full-graphics banner below goes to 0.5 + 0.1875 =
                // 0.6875.
                this.m_pInfoBannerSprite1.SetMidPosition(SlotUtilityFunctions.GetReelPlateMidCoord(this.m_eSlotType).x - 0.0045f, 0.07986111f);
                this.m_pInfoBannerSprite1.SetScale(1.05f);
                this.m_pInfoBannerSprite2 = new PhantomSprite(this.m_pInfoBannerTilemap);
                this.m_pInfoBannerSprite2.SetFadeLevel(0f);
                this.m_pInfoBannerSprite2.SetMidPosition(SlotUtilityFunctions.GetReelPlateMidCoord(this.m_eSlotType).x - 0.0045f, 0.07986111f);
                this.m_pInfoBannerSprite2.SetCurrentTile(1);
                this.m_pInfoBannerSprite2.SetScale(1.05f);
                this.psTiffany = new PhantomSprite(this.ptTiffany);
                // tiffX and tiffY are divided by SCREEN_WIDTH and SCREEN_HEIGHT to turn them into
                // screen fractions. A tiffX equal to half of SCREEN_WIDTH gives x 0.5. John and
                // Jordy are placed the same way.
                this.psTiffany.SetMidPosition(this.tiffX / SCREEN_WIDTH, this.tiffY / SCREEN_HEIGHT);
                this.psTiffany.SetFadeLevel(0f);
                this.psJohn = new PhantomSprite(this.ptJohn);
                this.psJohn.SetMidPosition(this.johnX / SCREEN_WIDTH, this.johnY / SCREEN_HEIGHT);
                this.psJohn.SetFadeLevel(0f);
                this.psJordy = new PhantomSprite(this.ptJordy);
                this.psJordy.SetMidPosition(this.jordX / SCREEN_WIDTH, this.jordY / SCREEN_HEIGHT);
                this.psJordy.SetFadeLevel(0f);
            }
            else
            {
                // With full graphics there is one banner, 0.1875 more than the plate's mid x, at
                // the same y and scale as the reduced ones.
                this.m_pInfoBannerSprite = new PhantomSprite(this.m_pInfoBannerTilemap);
                this.m_pInfoBannerSprite.SetFadeLevel(0f);
                this.m_pInfoBannerSprite.SetMidPosition(SlotUtilityFunctions.GetReelPlateMidCoord(this.m_eSlotType).x + 0.1875f, 0.07986111f);
                this.m_pInfoBannerSprite.SetScale(1.05f);
                // The full-graphics characters are built from tilemaps at fixed fractional
                // positions and start at fade level 0.
                this.m_pJohnPartySprite = new PhantomSprite(this.m_pJohnPartyTilemap);
                this.m_pJohnPartySprite.SetFadeLevel(0f);
                this.m_pJohnPartySprite.SetMidPosition(0.5828125f, 0.40208334f);
                this.m_pJordyPartySprite = new PhantomSprite(this.m_pJordyPartyTilemap);
                this.m_pJordyPartySprite.SetFadeLevel(0f);
                this.m_pJordyPartySprite.SetMidPosition(0.4519531f, 0.38819444f);
                this.m_pTiffanyPartySprite = new PhantomSprite(this.m_pTiffanyPartyTilemap);
                this.m_pTiffanyPartySprite.SetFadeLevel(0f);
                this.m_pTiffanyPartySprite.SetMidPosition(0.41132814f, 0.39791667f);
            }
            // Unlike its neighbours, this background gets no fade call here. It shares (0.5,
            // 0.40555555) with the party favor background, the party room and the surprised crowd
            // frame.
            this.m_pMultiplierBonusBackgroundSprite = new PhantomSprite(this.pNextPickBox_Texture);
            this.m_pMultiplierBonusBackgroundSprite.SetMidPosition(0.5f, 0.40555555f);
            this.m_pPartyFavorBackgroundSprite = new PhantomSprite(this.pTexture_PickAPartyFavor);
            this.m_pPartyFavorBackgroundSprite.SetFadeLevel(0f);
            this.m_pPartyFavorBackgroundSprite.SetMidPosition(0.5f, 0.40555555f);
            this.m_pPartyPickemBackgroundSprite = new PhantomSprite(this.m_pPartyPickemBackgroundTexture);
            this.m_pPartyPickemBackgroundSprite.SetFadeLevel(0f);
            // The pick'em background is centred on the reel plate's mid point for m_eSlotType.
            this.m_pPartyPickemBackgroundSprite.SetMidPosition(SlotUtilityFunctions.GetReelPlateMidCoord(this.m_eSlotType));
            this.m_pPartyRoomSprite = new PhantomSprite(this.m_pPartyRoomTexture);
            this.m_pPartyRoomSprite.SetFadeLevel(0f);
            this.m_pPartyRoomSprite.SetMidPosition(0.5f, 0.40555555f);
            // Reduced graphics builds five pooper characters. Each mid position is stored in a
            // *MidPos field and also set on its sprite through a separate PhantomPoint with the
            // same numbers, so changing a coordinate means editing both lines.
            if (SuperJackpotPartySlotGame.CONFIG_useReducedGraphics)
            {
                this.pSprite_Alien = new PhantomSprite(this.pTextureAlien);
                this.pSprite_Boss = new PhantomSprite(this.pTextureBoss);
                this.pSprite_Cop = new PhantomSprite(this.pTextureCop);
                this.pSprite_Nerd = new PhantomSprite(this.pTextureNerd);
                this.pSprite_Punk = new PhantomSprite(this.pTexturePunk);
                this.AlienMidPos = new PhantomPoint(0.71171874f, 0.69305557f);
                this.BossMidPos = new PhantomPoint(0.71171874f, 0.69375f);
                this.CopMidPos = new PhantomPoint(0.7121094f, 0.68819445f);
                this.NerdMidPos = new PhantomPoint(0.7121094f, 0.73819447f);
                this.PunkMidPos = new PhantomPoint(0.71171874f, 0.6826389f);
                this.pSprite_Alien.SetMidPosition(new PhantomPoint(0.71171874f, 0.69305557f));
                this.pSprite_Boss.SetMidPosition(new PhantomPoint(0.71171874f, 0.69375f));
                this.pSprite_Cop.SetMidPosition(new PhantomPoint(0.7121094f, 0.68819445f));
                this.pSprite_Nerd.SetMidPosition(new PhantomPoint(0.7121094f, 0.73819447f));
                this.pSprite_Punk.SetMidPosition(new PhantomPoint(0.71171874f, 0.6826389f));
                // In this branch the pooper field is assigned the alien sprite. The calls after
                // the branch set (0.8, 0.7) through m_pPooperPersonSprite, while AlienMidPos keeps
                // (0.71171874, 0.69305557).
                this.m_pPooperPersonSprite = this.pSprite_Alien;
            }
            else
            {
                // Full graphics builds the pooper from the first entry of
                // m_pPooperAnimationTilemap, so that array needs at least one entry.
                this.m_pPooperPersonSprite = new PhantomSprite(this.m_pPooperAnimationTilemap[0]);
            }
            // These two calls act through whichever sprite the branch above put in
            // m_pPooperPersonSprite.
            this.m_pPooperPersonSprite.SetFadeLevel(0f);
            this.m_pPooperPersonSprite.SetMidPosition(0.8f, 0.7f);
            // The count comes from m_pTransitionLettersSprite.Length, and the texture array is
            // read at the same index. The letters get fade level 0 but no position here.
            for (int letterIndex = 0; letterIndex < this.m_pTransitionLettersSprite.Length; letterIndex++)
            {
                this.m_pTransitionLettersSprite[letterIndex] = new PhantomSprite(this.m_pTransitionLettersTexture[letterIndex]);
                this.m_pTransitionLettersSprite[letterIndex].SetFadeLevel(0f);
            }
            // The 10x, 3x and 5X overlays share the point (0.546875, 0.4722222) and get no fade
            // call here.
            this.p10x_Sprite = new PhantomSprite(this.p10x_Texture);
            this.p10x_Sprite.SetMidPosition(0.546875f, 0.4722222f);
            this.p3x_Sprite = new PhantomSprite(this.p3x_Texture);
            this.p3x_Sprite.SetMidPosition(0.546875f, 0.4722222f);
            this.p5X_Sprite = new PhantomSprite(this.p5X_Texture);
            this.p5X_Sprite.SetMidPosition(0.546875f, 0.4722222f);
            // All nine dance animations are centred 0.034722224 above the dance background's mid
            // y, at scale 2 and fade level 0. With the background at (0.5078125, 0.41666666), each
            // one sits at (0.5078125, about 0.4513889).
            this.psDanceArmUpAnim = new PhantomSprite(this.ptmDanceArmUpAnim);
            this.psDanceArmUpAnim.SetFadeLevel(0f);
            this.psDanceArmUpAnim.SetMidPosition(this.m_pDancePartyBackgroundSprite.GetMidPosition().x, this.m_pDancePartyBackgroundSprite.GetMidPosition().y + 0.034722224f);
            this.psDanceArmUpAnim.SetScale(2f);
            this.psDanceCabbagePatchAnim = new PhantomSprite(this.ptmDanceCabbagePatchAnim);
            this.psDanceCabbagePatchAnim.SetFadeLevel(0f);
            this.psDanceCabbagePatchAnim.SetMidPosition(this.m_pDancePartyBackgroundSprite.GetMidPosition().x, this.m_pDancePartyBackgroundSprite.GetMidPosition().y + 0.034722224f);
            this.psDanceCabbagePatchAnim.SetScale(2f);
            this.psDanceChinAnim = new PhantomSprite(this.ptmDanceChinAnim);
            this.psDanceChinAnim.SetFadeLevel(0f);
            this.psDanceChinAnim.SetMidPosition(this.m_pDancePartyBackgroundSprite.GetMidPosition().x, this.m_pDancePartyBackgroundSprite.GetMidPosition().y + 0.034722224f);
            this.psDanceChinAnim.SetScale(2f);
            this.psDanceHeadAnim = new PhantomSprite(this.ptmDanceHeadAnim);
            this.psDanceHeadAnim.SetFadeLevel(0f);
            this.psDanceHeadAnim.SetMidPosition(this.m_pDancePartyBackgroundSprite.GetMidPosition().x, this.m_pDancePartyBackgroundSprite.GetMidPosition().y + 0.034722224f);
            this.psDanceHeadAnim.SetScale(2f);
            this.psDanceOuchAnim = new PhantomSprite(this.ptmDanceOuchAnim);
            this.psDanceOuchAnim.SetFadeLevel(0f);
            this.psDanceOuchAnim.SetMidPosition(this.m_pDancePartyBackgroundSprite.GetMidPosition().x, this.m_pDancePartyBackgroundSprite.GetMidPosition().y + 0.034722224f);
            this.psDanceOuchAnim.SetScale(2f);
            this.psDancePoseAnim = new PhantomSprite(this.ptmDancePoseAnim);
            this.psDancePoseAnim.SetFadeLevel(0f);
            this.psDancePoseAnim.SetMidPosition(this.m_pDancePartyBackgroundSprite.GetMidPosition().x, this.m_pDancePartyBackgroundSprite.GetMidPosition().y + 0.034722224f);
            this.psDancePoseAnim.SetScale(2f);
            this.psDanceRunningAnim = new PhantomSprite(this.ptmDanceRunningAnim);
            this.psDanceRunningAnim.SetFadeLevel(0f);
            this.psDanceRunningAnim.SetMidPosition(this.m_pDancePartyBackgroundSprite.GetMidPosition().x, this.m_pDancePartyBackgroundSprite.GetMidPosition().y + 0.034722224f);
            this.psDanceRunningAnim.SetScale(2f);
            this.psDanceSpinAnim = new PhantomSprite(this.ptmDanceSpinAnim);
            this.psDanceSpinAnim.SetFadeLevel(0f);
            this.psDanceSpinAnim.SetMidPosition(this.m_pDancePartyBackgroundSprite.GetMidPosition().x, this.m_pDancePartyBackgroundSprite.GetMidPosition().y + 0.034722224f);
            this.psDanceSpinAnim.SetScale(2f);
            this.psDancetongueAnim = new PhantomSprite(this.ptmDancetongueAnim);
            this.psDancetongueAnim.SetFadeLevel(0f);
            this.psDancetongueAnim.SetMidPosition(this.m_pDancePartyBackgroundSprite.GetMidPosition().x, this.m_pDancePartyBackgroundSprite.GetMidPosition().y + 0.034722224f);
            this.psDancetongueAnim.SetScale(2f);
            // The board animations from here through psIntroAnim, and again from
            // psPushFavorBoardAnim to psUpAnim, share reelPlateDisplayMidPosition. They all use
            // scale 2 and fade level 0.
            this.psExitFromWapAnim = new PhantomSprite(this.ptmExitFromWapAnim);
            this.psExitFromWapAnim.SetFadeLevel(0f);
            this.psExitFromWapAnim.SetMidPosition(reelPlateDisplayMidPosition);
            this.psExitFromWapAnim.SetScale(2f);
            this.psGetReadyAnim = new PhantomSprite(this.ptmGetReadyAnim);
            this.psGetReadyAnim.SetFadeLevel(0f);
            this.psGetReadyAnim.SetMidPosition(reelPlateDisplayMidPosition);
            this.psGetReadyAnim.SetScale(2f);
            this.psGetWapBoardAnim = new PhantomSprite(this.ptmGetWapBoardAnim);
            this.psGetWapBoardAnim.SetFadeLevel(0f);
            this.psGetWapBoardAnim.SetMidPosition(reelPlateDisplayMidPosition);
            this.psGetWapBoardAnim.SetScale(2f);
            this.psIntroAnim = new PhantomSprite(this.ptmIntroAnim);
            this.psIntroAnim.SetFadeLevel(0f);
            this.psIntroAnim.SetMidPosition(reelPlateDisplayMidPosition);
            this.psIntroAnim.SetScale(2f);
            // Lights-out is scaled by 3 and starts at fade level 0. This method gives it no
            // position.
            this.psLightsOut = new PhantomSprite(this.ptLightsOut);
            this.psLightsOut.SetFadeLevel(0f);
            this.psLightsOut.SetScale(3f);
            this.psPartyGuyAnim = new PhantomSprite(this.m_pPartyGuyAnimTilemap);
            this.psPartyGuyAnim.SetFadeLevel(0f);
            // Both horn sprites wrap the same tilemap. psPartyHornAnim must have at least two
            // slots.
            this.psPartyHornAnim[0] = new PhantomSprite(this.m_pPartyHornAnimTilemap);
            this.psPartyHornAnim[0].SetFadeLevel(0f);
            this.psPartyHornAnim[1] = new PhantomSprite(this.m_pPartyHornAnimTilemap);
            this.psPartyHornAnim[1].SetFadeLevel(0f);
            // The loop runs over presentPrizesSprites.Length and writes presentPrizesSpritesGrey
            // at the same index, so the grey array must be at least as long. Both start with empty
            // text in the present font and the gray present font.
            for (int prizeIndex = 0; prizeIndex < this.presentPrizesSprites.Length; prizeIndex++)
            {
                this.presentPrizesSprites[prizeIndex] = new PhantomSprite(string.Empty, this.m_pPresentFont);
                this.presentPrizesSpritesGrey[prizeIndex] = new PhantomSprite(string.Empty, this.m_pPresentFontGray);
            }
            // The icons come in coloured and gray pairs built straight from their textures. This
            // method sets no fade or position for them.
            this.pSprite_Alien_Icon = new PhantomSprite(this.pTexture_Alien_Icon);
            this.pSprite_Alien_Icon_Gray = new PhantomSprite(this.pTexture_Alien_Icon_Gray);
            this.pSprite_Boss_Icon = new PhantomSprite(this.pTexture_Boss_Icon);
            this.pSprite_Boss_Icon_Gray = new PhantomSprite(this.pTexture_Boss_Icon_Gray);
            this.pSprite_Cop_Icon = new PhantomSprite(this.pTexture_Cop_Icon);
            this.pSprite_Cop_Icon_Gray = new PhantomSprite(this.pTexture_Cop_Icon_Gray);
            this.pSprite_Dance_Bonus = new PhantomSprite(this.pTexture_Dance_Bonus);
            this.pSprite_Dance_Bonus_Gray = new PhantomSprite(this.pTexture_Dance_Bonus_Gray);
            this.pSprite_Multiplier_Bonus = new PhantomSprite(this.pTexture_Multiplier_Bonus);
            this.pSprite_Multiplier_Bonus_Grey = new PhantomSprite(this.pTexture_Multiplier_Bonus_Grey);
            this.pSprite_Nerd_Icon = new PhantomSprite(this.pTexture_Nerd_Icon);
            this.pSprite_Nerd_Icon_Gray = new PhantomSprite(this.pTexture_Nerd_Icon_Gray);
            this.pSprite_Nun_Icon = new PhantomSprite(this.pTexture_Nun_Icon);
            this.pSprite_Nun_Icon_Gray = new PhantomSprite(this.pTexture_Nun_Icon_Gray);
            this.pSprite_Partybkgrnd = new PhantomSprite(this.pTexture_Partybkgrnd);
            // The hat is centred at (0.5, 0.41666666). The horn, noise, popper and tickler sit at
            // x 0.5 ± 0.0859375 and y 0.3638889 or 0.50277776. Each gray twin shares its coloured
            // sprite's position, and all start at fade level 0.
            this.pSprite_PartyFavorHat = new PhantomSprite(this.pTexture_PartyFavorHat);
            this.pSprite_PartyFavorHat.SetFadeLevel(0f);
            this.pSprite_PartyFavorHat.SetMidPosition(0.5f, 0.41666666f);
            this.pSprite_PartyFavorHatGray = new PhantomSprite(this.pTexture_PartyFavorHatGray);
            this.pSprite_PartyFavorHatGray.SetFadeLevel(0f);
            this.pSprite_PartyFavorHatGray.SetMidPosition(0.5f, 0.41666666f);
            this.pSprite_PartyFavorHorn = new PhantomSprite(this.pTexture_PartyFavorHorn);
            this.pSprite_PartyFavorHorn.SetFadeLevel(0f);
            this.pSprite_PartyFavorHorn.SetMidPosition(0.5859375f, 0.50277776f);
            this.pSprite_PartyFavorHornGray = new PhantomSprite(this.pTexture_PartyFavorHornGray);
            this.pSprite_PartyFavorHornGray.SetFadeLevel(0f);
            this.pSprite_PartyFavorHornGray.SetMidPosition(0.5859375f, 0.50277776f);
            this.pSprite_PartyFavorNoise = new PhantomSprite(this.pTexture_PartyFavorNoise);
            this.pSprite_PartyFavorNoise.SetFadeLevel(0f);
            this.pSprite_PartyFavorNoise.SetMidPosition(0.4140625f, 0.3638889f);
            this.pSprite_PartyFavorNoiseGray = new PhantomSprite(this.pTexture_PartyFavorNoiseGray);
            this.pSprite_PartyFavorNoiseGray.SetFadeLevel(0f);
            this.pSprite_PartyFavorNoiseGray.SetMidPosition(0.4140625f, 0.3638889f);
            this.pSprite_PartyFavorPopper = new PhantomSprite(this.pTexture_PartyFavorPopper);
            this.pSprite_PartyFavorPopper.SetFadeLevel(0f);
            this.pSprite_PartyFavorPopper.SetMidPosition(0.5859375f, 0.3638889f);
            this.pSprite_PartyFavorPopperGray = new PhantomSprite(this.pTexture_PartyFavorPopperGray);
            this.pSprite_PartyFavorPopperGray.SetFadeLevel(0f);
            this.pSprite_PartyFavorPopperGray.SetMidPosition(0.5859375f, 0.3638889f);
            this.pSprite_PartyFavorTickler = new PhantomSprite(this.pTexture_PartyFavorTickler);
            this.pSprite_PartyFavorTickler.SetFadeLevel(0f);
            this.pSprite_PartyFavorTickler.SetMidPosition(0.4140625f, 0.50277776f);
            this.pSprite_PartyFavorTicklerGray = new PhantomSprite(this.pTexture_PartyFavorTicklerGray);
            this.pSprite_PartyFavorTicklerGray.SetFadeLevel(0f);
            this.pSprite_PartyFavorTicklerGray.SetMidPosition(0.4140625f, 0.50277776f);
            this.pSprite_PartySaver = new PhantomSprite(this.pTexture_PartySaver);
            this.pSprite_PartySavorGray = new PhantomSprite(this.pTexture_PartySavorGray);
            this.pSprite_Party_Crowd_Surprised_Frame = new PhantomSprite(this.pTexture_Party_Crowd_Surprised_Frame);
            this.pSprite_Party_Crowd_Surprised_Frame.SetFadeLevel(0f);
            this.pSprite_Party_Crowd_Surprised_Frame.SetMidPosition(0.5f, 0.40555555f);
            this.pSprite_Punk_Icon = new PhantomSprite(this.pTexture_Punk_Icon);
            this.pSprite_Punk_Icon_Gray = new PhantomSprite(this.pTexture_Punk_Icon_Gray);
            this.pSprite_Serg_Icon = new PhantomSprite(this.pTexture_Serg_Icon);
            this.pSprite_Serg_Icon_Gray = new PhantomSprite(this.pTexture_Serg_Icon_Gray);
            // The whack pooper has three textures: plain, gray and yellow. None gets a fade or
            // position here.
            this.pSprite_Whack_Pooper = new PhantomSprite(this.pTexture_Whack_Pooper);
            this.pSprite_Whack_Pooper_Gray = new PhantomSprite(this.pTexture_Whack_Pooper_Gray);
            this.pSprite_Whack_Pooper_Yellow = new PhantomSprite(this.pTexture_Whack_Pooper_Yellow);
            this.pSprite_Worker_Icon = new PhantomSprite(this.pTexture_Worker_Icon);
            this.pSprite_Worker_Icon_Gray = new PhantomSprite(this.pTexture_Worker_Icon_Gray);
            this.psPushFavorBoardAnim = new PhantomSprite(this.ptmPushFavorBoardAnim);
            this.psPushFavorBoardAnim.SetFadeLevel(0f);
            this.psPushFavorBoardAnim.SetMidPosition(reelPlateDisplayMidPosition);
            this.psPushFavorBoardAnim.SetScale(2f);
            this.psSurpriseAnim = new PhantomSprite(this.ptmSurpriseAnim);
            this.psSurpriseAnim.SetFadeLevel(0f);
            this.psSurpriseAnim.SetMidPosition(reelPlateDisplayMidPosition);
            this.psSurpriseAnim.SetScale(2f);
            this.psSurpriseBumpingAnim = new PhantomSprite(this.ptmSurpriseBumpingAnim);
            this.psSurpriseBumpingAnim.SetFadeLevel(0f);
            this.psSurpriseBumpingAnim.SetMidPosition(reelPlateDisplayMidPosition);
            this.psSurpriseBumpingAnim.SetScale(2f);
            this.psThrowsMalletAnim = new PhantomSprite(this.ptmThrowsMalletAnim);
            this.psThrowsMalletAnim.SetFadeLevel(0f);
            this.psThrowsMalletAnim.SetMidPosition(reelPlateDisplayMidPosition);
            this.psThrowsMalletAnim.SetScale(2f);
            this.psUpAnim = new PhantomSprite(this.ptmUpAnim);
            this.psUpAnim.SetFadeLevel(0f);
            this.psUpAnim.SetMidPosition(reelPlateDisplayMidPosition);
            this.psUpAnim.SetScale(2f);
            // The win text mirrors the credits text, with the same font, GetCreditsString flags, y
            // 0.74027777 and scale 1.2. It uses m_iWinAmount at this call and sits at x
            // 0.72265625.
            this.winTextSprite = new PhantomSprite(PhantomSlotUtil.GetCreditsString(this.m_iWinAmount, this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine), this.obderelDashboardCreditsFont);
            this.winTextSprite.SetMidPosition(0.72265625f, 0.74027777f);
            this.winTextSprite.SetScale(1.2f);
        }
    }
}
