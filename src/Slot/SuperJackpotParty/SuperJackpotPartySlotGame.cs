/*
 * Cuts the game's source Texture2D images and atlases into PhantomTexture sprites and stores them
 * in fields for the rest of the partial class to draw. Each sprite pairs a source image with an
 * on-screen size and, for atlas pieces, a sub-rectangle of that image. InitPhantomTextures first
 * runs the base class setup. Only when the static reduced-graphics flag is set does it build three
 * character cutouts, a six-frame mallet animation and a table of mallet positions. It then builds
 * the logo, help pages, bonus icons, multiplier, dance, pay table and whack sprites in every case.
 * The Texture2D fields are its only inputs, so they must be loaded before the call, and the array
 * fields must already be allocated because the method writes into them by index without creating
 * them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.SuperJackpotParty
{
    public partial class SuperJackpotPartySlotGame : OBDERELFiveReelSlotGame
    {
        /// <summary>
        /// Each single PhantomTexture field from here down to ptLightsOut, apart from the tilemap,
        /// gets a new instance on every InitPhantomTextures call whatever the reduced-graphics flag
        /// says. Any reference taken before a later call keeps pointing at the older object.
        /// </summary>
        protected PhantomTexture m_pBalloonMassTexture;
        protected PhantomTexture m_pPartyPickemBackgroundTexture;
        protected PhantomTexture m_pPartyRoomTexture;
        /// <summary>
        /// Most icons come in a colored and a gray pair that share a draw size but use different
        /// atlas regions. For example, both alien icons draw at 0.05625 × 0.10138889 of the screen,
        /// which is 72 × 73 px at 1280 × 720.
        /// </summary>
        protected PhantomTexture pTexture_Alien_Icon;
        protected PhantomTexture pTexture_Alien_Icon_Gray;
        protected PhantomTexture pTexture_Boss_Icon;
        protected PhantomTexture pTexture_Boss_Icon_Gray;
        protected PhantomTexture pTexture_Cop_Icon;
        protected PhantomTexture pTexture_Cop_Icon_Gray;
        protected PhantomTexture pTexture_Dance_Bonus;
        protected PhantomTexture pTexture_Dance_Bonus_Gray;
        protected PhantomTexture pTexture_Multiplier_Bonus;
        protected PhantomTexture pTexture_Multiplier_Bonus_Grey;
        protected PhantomTexture pTexture_Nerd_Icon;
        protected PhantomTexture pTexture_Nerd_Icon_Gray;
        protected PhantomTexture pTexture_Nun_Icon;
        protected PhantomTexture pTexture_Nun_Icon_Gray;
        protected PhantomTexture pTexture_PartyFavorHat;
        protected PhantomTexture pTexture_PartyFavorHatGray;
        protected PhantomTexture pTexture_PartyFavorHorn;
        protected PhantomTexture pTexture_PartyFavorHornGray;
        protected PhantomTexture pTexture_PartyFavorNoise;
        protected PhantomTexture pTexture_PartyFavorNoiseGray;
        protected PhantomTexture pTexture_PartyFavorPopper;
        protected PhantomTexture pTexture_PartyFavorPopperGray;
        protected PhantomTexture pTexture_PartyFavorTickler;
        protected PhantomTexture pTexture_PartyFavorTicklerGray;
        protected PhantomTexture pTexture_PartySaver;
        protected PhantomTexture pTexture_PartySavorGray;
        protected PhantomTexture pTexture_Party_Crowd_Surprised_Frame;
        protected PhantomTexture pTexture_Partybkgrnd;
        protected PhantomTexture pTexture_PickAPartyFavor;
        protected PhantomTexture pTexture_Punk_Icon;
        protected PhantomTexture pTexture_Punk_Icon_Gray;
        protected PhantomTexture pTexture_Serg_Icon;
        protected PhantomTexture pTexture_Serg_Icon_Gray;
        protected PhantomTexture pTexture_Whack_Pooper;
        protected PhantomTexture pTexture_Whack_Pooper_Gray;
        /// <summary>
        /// The pooper sprite has a third, yellow variant beside its colored and gray forms, with
        /// the same draw size and region size as both.
        /// </summary>
        protected PhantomTexture pTexture_Whack_Pooper_Yellow;
        protected PhantomTexture pTexture_Worker_Icon;
        protected PhantomTexture pTexture_Worker_Icon_Gray;
        /// <summary>
        /// All three multiplier sprites draw at 0.21484375 × 0.22222222, which is 275 × 160 px, and
        /// use equal-sized regions of the multiplier atlas.
        /// </summary>
        protected PhantomTexture p10x_Texture;
        protected PhantomTexture p3x_Texture;
        protected PhantomTexture p5X_Texture;
        protected PhantomTexture pNextPickBox_Texture;
        protected PhantomTexture m_pDancePartyBackgroundTexture;
        protected PhantomTexture m_pDancePartyMeterTexture;
        protected PhantomTexture m_pWhackBackgroundTexture;
        protected PhantomTexture m_pExtraWhackTexture;
        protected PhantomTexture m_pExtraWhackGrayTexture;
        protected PhantomTexture m_pWhackMeterTexture;
        /// <summary>
        /// Assigned only in the reduced-graphics branch, where a new tilemap replaces the old one.
        /// Without that flag this method leaves the field as it was.
        /// </summary>
        protected SuperJackpotPartySlotGame.IrregularTilemap WhackMalletIrrTilemap;
        protected PhantomTexture m_pGameLogoTexture;
        protected PhantomTexture ptLightsOut;
        /// <summary>
        /// InitPhantomTextures writes indices [0..5, 0..4] without allocating the array, so it must
        /// already exist with at least 6 by 5 slots. Otherwise the writes throw.
        /// </summary>
        private PhantomPoint[,] malletPoints;
        /// <summary>
        /// Slots 0 to 2 are written by index, so this array needs at least three entries before the
        /// call.
        /// </summary>
        protected PhantomTexture[] payTableButtonTexture;
        /// <summary>
        /// Slots 0 to 11 are written by index, so this array needs at least twelve entries.
        /// </summary>
        protected PhantomTexture[] m_pTransitionLettersTexture;
        /// <summary>
        /// Slots 0 to 7 are written by index, so this array needs at least eight entries.
        /// </summary>
        protected PhantomTexture[] m_pExtraBalloonTexture;

        /// <summary>
        /// Reference resolution for turning pixel sizes into the screen fractions PhantomTexture
        /// takes. For example, the flat mallet frame is 260 / 1280 = 0.203125 wide and 146 / 720 ≈
        /// 0.2028 high. Sizes written directly as fractions convert back the same way, e.g. 0.59375
        /// × 1280 = 760 px.
        /// </summary>
        private const float SCREEN_WIDTH = 1280f;
        private const float SCREEN_HEIGHT = 720f;
        /// <summary>
        /// Static, so one setting covers every instance. InitPhantomTextures reads it at call time,
        /// so changing it afterwards does not rebuild sprites until the method runs again.
        /// </summary>
        public static bool CONFIG_useReducedGraphics;
        /// <summary>
        /// Source images for the sprites. This method never loads them, so each must already hold
        /// its image when InitPhantomTextures runs. One atlas can feed many sprites: the
        /// bonus-stuff atlas supplies the party room, every character icon and every party favor.
        /// </summary>
        private Texture2D textureBalloonMass;
        private Texture2D textureDanceBonusBox;
        private Texture2D textureDanceBonusMeter;
        private Texture2D textureLightsOut;
        private Texture2D textureMultiplierBonus;
        private Texture2D texturePaytableButton;
        private Texture2D texturePresentBonusBackground;
        private Texture2D textureSuperJackpotPartyBonusStuff;
        private Texture2D textureSuperJackpotPartyTransition;
        private Texture2D textureSuperJackpotPArtyWhack;
        /// <summary>
        /// These three cutouts are created only in the reduced-graphics branch. Otherwise this
        /// method does not touch them.
        /// </summary>
        private PhantomTexture ptTiffany;
        private PhantomTexture ptJohn;
        private PhantomTexture ptJordy;
        private Texture2D textureHelpScreen1;
        private Texture2D textureHelpScreen2;
        private Texture2D textureHelpScreen3;
        private Texture2D textureHelpScreen4;
        private Texture2D textureHelpScreen5;
        private Texture2D textureHelpScreen6;
        private Texture2D textureHelpScreen7;
        private Texture2D textureHelpScreen8;
        private Texture2D textureLogoTitleAnimSmall;
        /// <summary>
        /// Read only inside the reduced-graphics branch, so these two images matter only when that
        /// flag is set.
        /// </summary>
        private Texture2D textureMallet;
        private Texture2D textureStaticParty;

        /// <summary>
        /// The base version runs first, so its setup is complete before this class's sprites are
        /// built. Any payglass drawable values present at that point are then overwritten below.
        /// </summary>
        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();
            // This branch supplies the character cutouts, the mallet tilemap and the mallet
            // position table. With the flag off, all of those keep whatever values they already
            // had.
            if (CONFIG_useReducedGraphics)
            {
                // All three characters come from one static image with different regions.
                // ptTiffany draws at 80 × 176 px (0.0625 × 1280, 0.24444444 × 720), and ptJohn at
                // 96 × 201 px.
                ptTiffany = new PhantomTexture(textureStaticParty, 0.0625f, 0.24444444f, new PhantomRect(0.7167969f, 0f, 0.15625f, 0.6875f));
                ptJordy = new PhantomTexture(textureStaticParty, 0.11328125f, 0.2361111f, new PhantomRect(0.2734375f, 0f, 0.28320312f, 0.6640625f));
                ptJohn = new PhantomTexture(textureStaticParty, 0.075f, 0.27916667f, new PhantomRect(0f, 0f, 0.1875f, 0.78515625f));
                // The frame sizes below are given in pixels and divided here, e.g. 204 / 1280 =
                // 0.159375 and 510 / 720 ≈ 0.7083.
                // A fresh tilemap is made on every call, so calling this again does not append a
                // second set of frames.
                WhackMalletIrrTilemap = new SuperJackpotPartySlotGame.IrregularTilemap();
                // The six frames run in a mirrored order: tall, medium, flat, flat, medium, tall.
                // This makes the animation end on the pose it starts with. Each frame's
                // PhantomPoint is the anchor paired with it, and the tall frame's anchor is (0.75,
                // 0.3). Frames of equal size reuse the same atlas region and anchor, so frames 0
                // and 5, 1 and 4, and 2 and 3 differ only as separate objects.
                WhackMalletIrrTilemap.AddFrame(new PhantomTexture(textureMallet, 204f / SCREEN_WIDTH, 510f / SCREEN_HEIGHT, new PhantomRect(0.00390625f, 0.15039062f, 0.3984375f, 0.49804688f)), new PhantomPoint(0.75f, 0.3f));
                WhackMalletIrrTilemap.AddFrame(new PhantomTexture(textureMallet, 221f / SCREEN_WIDTH, 372f / SCREEN_HEIGHT, new PhantomRect(0.5234375f, 0.001953125f, 0.43164062f, 0.36328125f)), new PhantomPoint(0.528125f, 0.26666668f));
                WhackMalletIrrTilemap.AddFrame(new PhantomTexture(textureMallet, 260f / SCREEN_WIDTH, 146f / SCREEN_HEIGHT, new PhantomRect(0.00390625f, 0.001953125f, 0.5078125f, 0.14257812f)), new PhantomPoint(0.40859374f, 0.35277778f));
                WhackMalletIrrTilemap.AddFrame(new PhantomTexture(textureMallet, 260f / SCREEN_WIDTH, 146f / SCREEN_HEIGHT, new PhantomRect(0.00390625f, 0.001953125f, 0.5078125f, 0.14257812f)), new PhantomPoint(0.40859374f, 0.35277778f));
                WhackMalletIrrTilemap.AddFrame(new PhantomTexture(textureMallet, 221f / SCREEN_WIDTH, 372f / SCREEN_HEIGHT, new PhantomRect(0.5234375f, 0.001953125f, 0.43164062f, 0.36328125f)), new PhantomPoint(0.528125f, 0.26666668f));
                WhackMalletIrrTilemap.AddFrame(new PhantomTexture(textureMallet, 204f / SCREEN_WIDTH, 510f / SCREEN_HEIGHT, new PhantomRect(0.00390625f, 0.15039062f, 0.3984375f, 0.49804688f)), new PhantomPoint(0.75f, 0.3f));
                // Row 0 repeats the anchors of tilemap frames 1 to 5 in order. For example, [0,0]
                // is frame 1's (0.528125, 0.26666668) and [0,4] is frame 5's (0.75, 0.3). In every
                // row, column 0 equals column 3, column 1 equals column 2, and column 4 is (0.75,
                // 0.3). Each row therefore has the same mirrored shape as the frames and ends at
                // one shared point.
                malletPoints[0, 0] = new PhantomPoint(0.528125f, 0.26666668f);
                malletPoints[0, 1] = new PhantomPoint(0.40859374f, 0.35277778f);
                malletPoints[0, 2] = new PhantomPoint(0.40859374f, 0.35277778f);
                malletPoints[0, 3] = new PhantomPoint(0.528125f, 0.26666668f);
                malletPoints[0, 4] = new PhantomPoint(0.75f, 0.3f);
                // Rows 1 and 2 follow the row-0 pattern but sit further right. The column-0 x
                // value goes 0.528125, then 0.6125, then 0.6671875, and column 1 moves from 0.4086
                // to 0.5211 to 0.6211.
                malletPoints[1, 0] = new PhantomPoint(0.6125f, 0.26666668f);
                malletPoints[1, 1] = new PhantomPoint(0.5210937f, 0.35277778f);
                malletPoints[1, 2] = new PhantomPoint(0.5210937f, 0.35277778f);
                malletPoints[1, 3] = new PhantomPoint(0.6125f, 0.26666668f);
                malletPoints[1, 4] = new PhantomPoint(0.75f, 0.3f);
                malletPoints[2, 0] = new PhantomPoint(0.6671875f, 0.30972221f);
                malletPoints[2, 1] = new PhantomPoint(0.62109375f, 0.35277778f);
                malletPoints[2, 2] = new PhantomPoint(0.62109375f, 0.35277778f);
                malletPoints[2, 3] = new PhantomPoint(0.6671875f, 0.30972221f);
                malletPoints[2, 4] = new PhantomPoint(0.75f, 0.3f);
                // Rows 3 to 5 repeat the left-to-right steps of rows 0 to 2 with larger y values.
                // For example, column 1 lies at y ≈ 0.52–0.54 instead of 0.3528, while column 4
                // still returns to (0.75, 0.3).
                malletPoints[3, 0] = new PhantomPoint(0.5210937f, 0.35555556f);
                malletPoints[3, 1] = new PhantomPoint(0.40859374f, 0.5236111f);
                malletPoints[3, 2] = new PhantomPoint(0.40859374f, 0.5236111f);
                malletPoints[3, 3] = new PhantomPoint(0.5210937f, 0.35555556f);
                malletPoints[3, 4] = new PhantomPoint(0.75f, 0.3f);
                malletPoints[4, 0] = new PhantomPoint(0.61796874f, 0.3861111f);
                malletPoints[4, 1] = new PhantomPoint(0.5179688f, 0.5361111f);
                malletPoints[4, 2] = new PhantomPoint(0.5179688f, 0.5361111f);
                malletPoints[4, 3] = new PhantomPoint(0.61796874f, 0.3861111f);
                malletPoints[4, 4] = new PhantomPoint(0.75f, 0.3f);
                malletPoints[5, 0] = new PhantomPoint(0.6929687f, 0.36805555f);
                malletPoints[5, 1] = new PhantomPoint(0.6375f, 0.5222222f);
                malletPoints[5, 2] = new PhantomPoint(0.6375f, 0.5222222f);
                malletPoints[5, 3] = new PhantomPoint(0.6929687f, 0.36805555f);
                malletPoints[5, 4] = new PhantomPoint(0.75f, 0.3f);
            }
            // No rectangle is given, so the whole logo image is drawn, at 760 × 112 px (0.59375 ×
            // 1280, 0.15555556 × 720).
            m_pGameLogoTexture = new PhantomTexture(textureLogoTitleAnimSmall, 0.59375f, 0.15555556f);
            // All eight help pages take their size from SlotUtilityFunctions for m_eSlotType, so
            // they match the reel plate size for that slot type. m_eSlotType must therefore hold
            // its final value before this call, or the pages are sized for another type.
            payglass1Drawable = new PhantomTexture(textureHelpScreen1, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            payglass2Drawable = new PhantomTexture(textureHelpScreen2, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            payglass3Drawable = new PhantomTexture(textureHelpScreen3, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            payglass4Drawable = new PhantomTexture(textureHelpScreen4, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            payglass5Drawable = new PhantomTexture(textureHelpScreen5, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            payglass6Drawable = new PhantomTexture(textureHelpScreen6, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            payglass7Drawable = new PhantomTexture(textureHelpScreen7, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            payglass8Drawable = new PhantomTexture(textureHelpScreen8, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            // The balloon mass image is sized the same way as the help pages, to the reel plate
            // for this slot type.
            m_pBalloonMassTexture = new PhantomTexture(textureBalloonMass, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            // The twelve transition pieces fill indices 0 to 11, assigned out of numeric order.
            // Each index is written once, so the line order does not matter, but other code sees
            // them only by index. Sizes differ per piece; index 10, for example, draws at 0.1 ×
            // 0.8611111, which is 128 × 620 px.
            m_pTransitionLettersTexture[0] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.09453125f, 0.72083336f, new PhantomRect(0.42773438f, 0.001953125f, 0.11816406f, 0.50683594f));
            m_pTransitionLettersTexture[1] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.0765625f, 0.5361111f, new PhantomRect(0.001953125f, 0.609375f, 0.095703125f, 0.37695312f));
            m_pTransitionLettersTexture[8] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.08359375f, 0.81666666f, new PhantomRect(0.21972656f, 0.001953125f, 0.10449219f, 0.57421875f));
            m_pTransitionLettersTexture[2] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.0765625f, 0.46944445f, new PhantomRect(0.18847656f, 0.5908203f, 0.095703125f, 0.33007812f));
            m_pTransitionLettersTexture[3] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.06953125f, 0.51944447f, new PhantomRect(0.099609375f, 0.609375f, 0.08691406f, 0.36523438f));
            m_pTransitionLettersTexture[5] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.11171875f, 0.4375f, new PhantomRect(0.4326172f, 0.5107422f, 0.13964844f, 0.3076172f));
            m_pTransitionLettersTexture[4] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.053125f, 0.6041667f, new PhantomRect(0.3642578f, 0.5625f, 0.06640625f, 0.4248047f));
            m_pTransitionLettersTexture[7] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.07109375f, 0.8347222f, new PhantomRect(0.12890625f, 0.001953125f, 0.08886719f, 0.58691406f));
            m_pTransitionLettersTexture[9] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.0734375f, 0.70416665f, new PhantomRect(0.54785156f, 0.001953125f, 0.091796875f, 0.4951172f));
            m_pTransitionLettersTexture[6] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.0609375f, 0.44444445f, new PhantomRect(0.2861328f, 0.578125f, 0.076171875f, 0.3125f));
            m_pTransitionLettersTexture[10] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.1f, 0.8611111f, new PhantomRect(0.001953125f, 0.001953125f, 0.125f, 0.60546875f));
            m_pTransitionLettersTexture[11] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.0796875f, 0.79444444f, new PhantomRect(0.32617188f, 0.001953125f, 0.099609375f, 0.55859375f));
            // The pick-em background is sized to the reel plate, like the help pages and the
            // balloon mass.
            m_pPartyPickemBackgroundTexture = new PhantomTexture(texturePresentBonusBackground, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            // All eight balloons draw at 140 × 175 px (0.109375 × 1280, 0.24305555 × 720) from
            // equal-sized regions of the transition atlas. Only the region origin changes between
            // entries.
            m_pExtraBalloonTexture[0] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.109375f, 0.24305555f, new PhantomRect(0.7128906f, 0.34765625f, 0.13671875f, 0.17089844f));
            m_pExtraBalloonTexture[1] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.109375f, 0.24305555f, new PhantomRect(0.8515625f, 0.17480469f, 0.13671875f, 0.17089844f));
            m_pExtraBalloonTexture[2] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.109375f, 0.24305555f, new PhantomRect(0.7128906f, 0.17480469f, 0.13671875f, 0.17089844f));
            m_pExtraBalloonTexture[3] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.109375f, 0.24305555f, new PhantomRect(0.8515625f, 0.001953125f, 0.13671875f, 0.17089844f));
            m_pExtraBalloonTexture[4] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.109375f, 0.24305555f, new PhantomRect(0.7128906f, 0.001953125f, 0.13671875f, 0.17089844f));
            m_pExtraBalloonTexture[5] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.109375f, 0.24305555f, new PhantomRect(0.57421875f, 0.49902344f, 0.13671875f, 0.17089844f));
            m_pExtraBalloonTexture[6] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.109375f, 0.24305555f, new PhantomRect(0.57128906f, 0.8203125f, 0.13671875f, 0.17089844f));
            m_pExtraBalloonTexture[7] = new PhantomTexture(textureSuperJackpotPartyTransition, 0.109375f, 0.24305555f, new PhantomRect(0.4326172f, 0.8203125f, 0.13671875f, 0.17089844f));
            // pTexture_Partybkgrnd below is built with the same source, size and region as this
            // sprite. The two are separate objects that show the same image at 428 × 276 px.
            m_pPartyRoomTexture = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.334375f, 0.38333333f, new PhantomRect(0.001953125f, 0.001953125f, 0.41796875f, 0.26953125f));
            // From here on, each icon comes from the bonus-stuff atlas. The colored and gray
            // versions are taken from separate regions of equal size.
            pTexture_Alien_Icon = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.86328125f, 0.5175781f, 0.0703125f, 0.07128906f));
            pTexture_Alien_Icon_Gray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.7910156f, 0.5175781f, 0.0703125f, 0.07128906f));
            pTexture_Boss_Icon = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.09861111f, new PhantomRect(0.234375f, 0.5888672f, 0.0703125f, 0.06933594f));
            pTexture_Boss_Icon_Gray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.09861111f, new PhantomRect(0.08984375f, 0.63378906f, 0.0703125f, 0.06933594f));
            pTexture_Cop_Icon = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.71875f, 0.5175781f, 0.0703125f, 0.07128906f));
            pTexture_Cop_Icon_Gray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.6464844f, 0.46484375f, 0.0703125f, 0.07128906f));
            pTexture_Dance_Bonus = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.06875f, 0.10138889f, new PhantomRect(0.4140625f, 0.46484375f, 0.0859375f, 0.07128906f));
            pTexture_Dance_Bonus_Gray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.06875f, 0.10138889f, new PhantomRect(0.001953125f, 0.90234375f, 0.0859375f, 0.07128906f));
            pTexture_Multiplier_Bonus = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.0703125f, 0.10138889f, new PhantomRect(0.091796875f, 0.4873047f, 0.087890625f, 0.07128906f));
            pTexture_Multiplier_Bonus_Grey = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.0703125f, 0.10138889f, new PhantomRect(0.25195312f, 0.4423828f, 0.087890625f, 0.07128906f));
            pTexture_Nerd_Icon = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.57421875f, 0.46484375f, 0.0703125f, 0.07128906f));
            pTexture_Nerd_Icon_Gray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.5019531f, 0.46484375f, 0.0703125f, 0.07128906f));
            pTexture_Nun_Icon = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.32617188f, 0.515625f, 0.0703125f, 0.07128906f));
            pTexture_Nun_Icon_Gray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.25390625f, 0.515625f, 0.0703125f, 0.07128906f));
            // Party favors are larger than the character icons and vary in shape. The hat draws at
            // 88 × 140 px, while the horn draws at 142 × 110 px.
            pTexture_PartyFavorHat = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.06875f, 0.19444445f, new PhantomRect(0.001953125f, 0.66796875f, 0.0859375f, 0.13671875f));
            pTexture_PartyFavorHatGray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.06875f, 0.19444445f, new PhantomRect(0.001953125f, 0.5292969f, 0.0859375f, 0.13671875f));
            pTexture_PartyFavorHorn = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.1109375f, 0.15277778f, new PhantomRect(0.001953125f, 0.2734375f, 0.13867188f, 0.107421875f));
            pTexture_PartyFavorHornGray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.1109375f, 0.15277778f, new PhantomRect(0.7890625f, 0.40820312f, 0.13867188f, 0.107421875f));
            pTexture_PartyFavorNoise = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.125f, 0.1388889f, new PhantomRect(0.82128906f, 0.1015625f, 0.15625f, 0.09765625f));
            pTexture_PartyFavorNoiseGray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.125f, 0.1388889f, new PhantomRect(0.82128906f, 0.001953125f, 0.15625f, 0.09765625f));
            pTexture_PartyFavorPopper = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.1203125f, 0.14444445f, new PhantomRect(0.7890625f, 0.3046875f, 0.15039062f, 0.1015625f));
            pTexture_PartyFavorPopperGray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.1203125f, 0.14444445f, new PhantomRect(0.82128906f, 0.20117188f, 0.15039062f, 0.1015625f));
            pTexture_PartyFavorTickler = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.0984375f, 0.13333334f, new PhantomRect(0.26757812f, 0.2734375f, 0.123046875f, 0.09375f));
            pTexture_PartyFavorTicklerGray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.0984375f, 0.13333334f, new PhantomRect(0.14257812f, 0.2734375f, 0.123046875f, 0.09375f));
            pTexture_PartySaver = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.0859375f, 0.16527778f, new PhantomRect(0.14257812f, 0.36914062f, 0.107421875f, 0.11621094f));
            pTexture_PartySavorGray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.06875f, 0.13333334f, new PhantomRect(0.001953125f, 0.8066406f, 0.0859375f, 0.09375f));
            pTexture_Party_Crowd_Surprised_Frame = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.2921875f, 0.29444444f, new PhantomRect(0.421875f, 0.25585938f, 0.36523438f, 0.20703125f));
            pTexture_Partybkgrnd = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.334375f, 0.38333333f, new PhantomRect(0.001953125f, 0.001953125f, 0.41796875f, 0.26953125f));
            // The pick-a-favor panel draws at 407 × 258 px (0.31796876 × 1280, 0.35833332 × 720).
            pTexture_PickAPartyFavor = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.31796876f, 0.35833332f, new PhantomRect(0.421875f, 0.001953125f, 0.39746094f, 0.25195312f));
            pTexture_Punk_Icon = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.08984375f, 0.5605469f, 0.0703125f, 0.07128906f));
            pTexture_Punk_Icon_Gray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.18164062f, 0.515625f, 0.0703125f, 0.07128906f));
            pTexture_Serg_Icon = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.34179688f, 0.4423828f, 0.0703125f, 0.07128906f));
            pTexture_Serg_Icon_Gray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.10138889f, new PhantomRect(0.34179688f, 0.36914062f, 0.0703125f, 0.07128906f));
            pTexture_Whack_Pooper = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.0703125f, 0.10138889f, new PhantomRect(0.25195312f, 0.36914062f, 0.087890625f, 0.07128906f));
            pTexture_Whack_Pooper_Gray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.0703125f, 0.10138889f, new PhantomRect(0.001953125f, 0.4560547f, 0.087890625f, 0.07128906f));
            pTexture_Whack_Pooper_Yellow = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.0703125f, 0.10138889f, new PhantomRect(0.001953125f, 0.3828125f, 0.087890625f, 0.07128906f));
            pTexture_Worker_Icon = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.09861111f, new PhantomRect(0.16210938f, 0.5888672f, 0.0703125f, 0.06933594f));
            pTexture_Worker_Icon_Gray = new PhantomTexture(textureSuperJackpotPartyBonusStuff, 0.05625f, 0.09861111f, new PhantomRect(0.3984375f, 0.53808594f, 0.0703125f, 0.06933594f));
            // The 10x, 3x and 5x sprites share one draw size and region size and differ only in
            // region origin. The next-pick box beside them draws at 405 × 257 px.
            p10x_Texture = new PhantomTexture(textureMultiplierBonus, 0.21484375f, 0.22222222f, new PhantomRect(0.39941406f, 0.00390625f, 0.2685547f, 0.3125f));
            p3x_Texture = new PhantomTexture(textureMultiplierBonus, 0.21484375f, 0.22222222f, new PhantomRect(0.27246094f, 0.5097656f, 0.2685547f, 0.3125f));
            p5X_Texture = new PhantomTexture(textureMultiplierBonus, 0.21484375f, 0.22222222f, new PhantomRect(0.001953125f, 0.5097656f, 0.2685547f, 0.3125f));
            pNextPickBox_Texture = new PhantomTexture(textureMultiplierBonus, 0.31640625f, 0.35694444f, new PhantomRect(0.001953125f, 0.00390625f, 0.3955078f, 0.5019531f));
            // Both dance sprites use their whole images with no rectangle. The background draws at
            // 563 × 506 px and the meter at 504 × 124 px.
            m_pDancePartyBackgroundTexture = new PhantomTexture(textureDanceBonusBox, 0.43984374f, 0.7027778f);
            m_pDancePartyMeterTexture = new PhantomTexture(textureDanceBonusMeter, 0.39375f, 0.17222223f);
            // All three entries draw at 76 × 59 px (0.059375 × 1280, 0.08194444 × 720) from
            // equal-sized regions. Their region origins step down the atlas at y 0.035, 0.32 and
            // 0.61.
            payTableButtonTexture[0] = new PhantomTexture(texturePaytableButton, 0.059375f, 0.08194444f, new PhantomRect(0.109375f, 0.03515625f, 0.59375f, 0.23046875f));
            payTableButtonTexture[1] = new PhantomTexture(texturePaytableButton, 0.059375f, 0.08194444f, new PhantomRect(0.125f, 0.3203125f, 0.59375f, 0.23046875f));
            payTableButtonTexture[2] = new PhantomTexture(texturePaytableButton, 0.059375f, 0.08194444f, new PhantomRect(0.1484375f, 0.609375f, 0.59375f, 0.23046875f));
            // Unlike the others, this sprite is built from the image alone, with no size or
            // rectangle. Its draw size therefore depends on that constructor overload rather than
            // on values set here.
            ptLightsOut = new PhantomTexture(textureLightsOut);
            // The whack background, extra-whack sprites and meter all come from one atlas. The
            // background draws at 554 × 543 px (0.4328125 × 1280, 0.75416666 × 720).
            m_pWhackBackgroundTexture = new PhantomTexture(textureSuperJackpotPArtyWhack, 0.4328125f, 0.75416666f, new PhantomRect(0.001953125f, 0.001953125f, 0.5410156f, 0.53027344f));
            // The colored and gray extra-whack sprites use different draw sizes and region sizes.
            // Changing one does not keep the other in step.
            m_pExtraWhackTexture = new PhantomTexture(textureSuperJackpotPArtyWhack, 0.16578947f, 0.17727272f, new PhantomRect(0.6972656f, 0.15917969f, 0.123046875f, 0.11425781f));
            m_pExtraWhackGrayTexture = new PhantomTexture(textureSuperJackpotPArtyWhack, 0.1203125f, 0.19027779f, new PhantomRect(0.5449219f, 0.15917969f, 0.15039062f, 0.13378906f));
            // The whack meter draws at 459 × 159 px (0.35859376 × 1280, 0.22083333 × 720). It
            // takes the strip of the atlas directly above the gray extra-whack region, since both
            // start at x 0.5449219.
            m_pWhackMeterTexture = new PhantomTexture(textureSuperJackpotPArtyWhack, 0.35859376f, 0.22083333f, new PhantomRect(0.5449219f, 0.001953125f, 0.4482422f, 0.15527344f));
        }
    }
}
