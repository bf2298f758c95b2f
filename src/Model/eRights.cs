/*
 * Gives names to the numeric rights identifiers, all public uint constants with the RID_ prefix,
 * so other code can write a name instead of a bare number. There is no state, no method and no
 * call order; the only rule kept is the mapping from each name to its value. Related identifiers
 * share a name suffix and often take a run of nearby values. For example, RID_CLIENTS is 6 and the
 * other client rights take 1 and 34 to 37.
 */
namespace Prise_de_commande_PRIVIVAN.Model
{
    /// <summary>
    /// Being static, the class cannot be instantiated or derived from, so members are read as
    /// eRights.RID_CLIENTS. C# copies a const value into every compiled use site. A value changed
    /// here therefore reaches another assembly only after that assembly is rebuilt, and until then
    /// the two sides compare different numbers.
    /// </summary>
    public static class eRights
    {
        /// <summary>
        /// From here down to RID_VENTE_EN_COMPTE the constants are ordered by name rather than by
        /// value. A neighbouring line's number gives no hint of the next free value, so check the
        /// whole class before picking a number for a new constant.
        /// </summary>
        public const  uint RID_ACHATS = 25;
        public const  uint RID_AFFICHER_LES_MONTANTS_DE_Z_DE_CAISSE = 257;
        public const  uint RID_AFFICHER_LE_PRIX_DACHAT = 258;
        public const  uint RID_AGENDA = 178;
        public const  uint RID_ANNULER_REGLEMENT = 240;
        public const  uint RID_ANNULER_UNE_VENTE = 253;
        /// <summary>
        /// The article rights use RID_ARTICLES at 8 and a consecutive run from
        /// RID_CONSULTATION_ARTICLES at 46 through RID_IMPORTEXPORT_ARTICLES at 53. That run
        /// includes RID_GESTION_ARTICLES at 50 and RID_SUPPRESSION_ARTICLES at 51.
        /// </summary>
        public const  uint RID_ARTICLES = 8;
        public const  uint RID_ASSEMBLAGEDESASSEMBLAGE = 47;
        public const  uint RID_AVOIRS = 224;
        public const  uint RID_BANQUE = 11;
        public const  uint RID_BAREMES_DEEE = 249;
        public const  uint RID_BL = 114;
        public const  uint RID_BONS_DACHAT = 191;
        public const  uint RID_BONS_DE_RECEPTION = 126;
        public const  uint RID_CAISSE = 209;
        public const  uint RID_CHAMPS_PERSONNALISES = 163;
        public const  uint RID_CLASSIFICATIONS_DES_CLIENTS = 181;
        /// <summary>
        /// The client rights use two places: RID_CLIENTS at 6, and a consecutive run of 34 for
        /// RID_GESTION_CLIENTS, 35 for RID_SUPPRESSION_CLIENTS, 36 for RID_STATISTIQUES_CLEINTS and
        /// 37 for RID_IMPORTEXPORT_CLIENTS. RID_CONSULTATION_CLIENTS sits apart from that run at 1.
        /// </summary>
        public const  uint RID_CLIENTS = 6;
        public const  uint RID_CLOTURE_DE_CAISSE = 212;
        public const  uint RID_CODE_REMISE = 16;
        public const  uint RID_COMMANDES = 108;
        public const  uint RID_COMMANDES_FOURNISSEURS = 125;
        public const  uint RID_COMMENTAIRE_ET_DESIGNATION = 233;
        /// <summary>
        /// RID_COMMERCIAUX is 9 and its related rights follow in one run: consultation 54, gestion
        /// 55, suppression 56 and statistiques 57.
        /// </summary>
        public const  uint RID_COMMERCIAUX = 9;
        public const  uint RID_CONSULTATION = 192;
        public const  uint RID_CONSULTATION_AGENDA_AUTRES = 266;
        public const  uint RID_CONSULTATION_ARTICLES = 46;
        public const  uint RID_CONSULTATION_BANQUE = 61;
        /// <summary>
        /// The DEEE scale rights form one consecutive run: RID_BAREMES_DEEE 249, consultation 250,
        /// gestion 251 and suppression 252.
        /// </summary>
        public const  uint RID_CONSULTATION_BAREMES_DEEE = 250;
        /// <summary>
        /// At 1, this is the smallest value in the class; no constant here uses 0.
        /// </summary>
        public const  uint RID_CONSULTATION_CLIENTS = 1;
        public const  uint RID_CONSULTATION_CODE_REMISE = 79;
        public const  uint RID_CONSULTATION_COMMERCIAUX = 54;
        public const  uint RID_CONSULTATION_CONTACTS = 183;
        public const  uint RID_CONSULTATION_DEB = 94;
        public const  uint RID_CONSULTATION_DEPOT = 281;
        public const  uint RID_CONSULTATION_DES_ECRITURES_COMPTABLES_CLIENTS = 33;
        public const  uint RID_CONSULTATION_DES_ECRITURES_COMPTABLES_FOURNISSEURS = 41;
        public const  uint RID_CONSULTATION_DEVISES = 88;
        public const  uint RID_CONSULTATION_DIVERS = 97;
        public const  uint RID_CONSULTATION_FAMILLES_ARTICLES = 67;
        public const  uint RID_CONSULTATION_FAMILLES_CLIENTS = 71;
        public const  uint RID_CONSULTATION_FAMILLES_FOURNISSEURS = 75;
        public const  uint RID_CONSULTATION_FIDELITES_CLIENT = 221;
        /// <summary>
        /// The supplier rights put RID_FOURNISSEURS at 7 and fill 38 to 45 without gaps.
        /// Consultation is 38, gestion 42, suppression 43, statistiques 44 and import/export 45,
        /// and the payment, disbursement and ledger rights take 39 to 41.
        /// </summary>
        public const  uint RID_CONSULTATION_FOURNISSEURS = 38;
        public const  uint RID_CONSULTATION_FRAIS_DE_PORT = 64;
        public const  uint RID_CONSULTATION_GRILLES_DE_TARIFS = 187;
        public const  uint RID_CONSULTATION_LISTE_DES_TICKETS = 208;
        public const  uint RID_CONSULTATION_LOCALISATIONS = 85;
        public const  uint RID_CONSULTATION_MODE_DE_REGLEMENT = 58;
        public const  uint RID_CONSULTATION_NATURES_DOFFRES = 243;
        public const  uint RID_CONSULTATION_PIECES_DACHAT = 170;
        public const  uint RID_CONSULTATION_PIECES_DE_STOCK = 171;
        public const  uint RID_CONSULTATION_PIECES_DE_VENTE = 169;
        public const  uint RID_CONSULTATION_PROMOTIONS_OU_SOLDES = 175;
        public const  uint RID_CONSULTATION_TEXTES_STANDARDS = 91;
        public const  uint RID_CONSULTATION_TICKETS = 225;
        public const  uint RID_CONSULTATION_UNITES = 82;
        public const  uint RID_CONTACTS = 182;
        public const  uint RID_CREATION_DE_NOUVEAUX_INDEX = 248;
        public const  uint RID_DEB = 21;
        public const  uint RID_DEBLOQUER_TRANSFERT_COMPTABLE_ACHATS = 140;
        public const  uint RID_DEBLOQUER_TRANSFERT_COMPTABLE_VENTES = 122;
        public const  uint RID_DECAISSEMENTS_FOURNISSEURS = 40;
        public const  uint RID_DECLARATION_DECHANGES_DE_BIENS = 159;
        /// <summary>
        /// RID_DEPOTS starts a run that continues with consultation at 281, gestion at 282 and
        /// suppression at 283. At 283, RID_SUPPRESSION_DEPOT holds the largest value in the
        /// name-ordered block.
        /// </summary>
        public const  uint RID_DEPOTS = 280;
        public const  uint RID_DEVIS = 103;
        public const  uint RID_DEVISES = 19;
        public const  uint RID_DIVERS = 22;
        public const  uint RID_DOSSIER = 2;
        public const  uint RID_ECART_DE_REGLEMENTS = 172;
        public const  uint RID_ENTREES = 144;
        public const  uint RID_FACTURATION_PERIODIQUE = 161;
        /// <summary>
        /// The sales-invoice rights spread over 115, 121, 123 and 124. The purchase-invoice rights
        /// use 127, 138, 141 and 142. Code that checks one invoice right must name the exact
        /// constant, because the two groups interleave with other document rights in between.
        /// </summary>
        public const  uint RID_FACTURES = 115;
        public const  uint RID_FACTURES_DACHATS = 127;
        public const  uint RID_FACTURES_DACOMPTE = 205;
        public const  uint RID_FAMILLES_ARTICLES = 13;
        public const  uint RID_FAMILLES_CLIENTS = 14;
        public const  uint RID_FAMILLES_FOURNISSEURS = 15;
        public const  uint RID_FICHIERS = 5;
        public const  uint RID_FIDELITES_CLIENT = 220;
        public const  uint RID_FILTRES = 168;
        public const  uint RID_FONCTIONNALITES_INTERNET = 165;
        public const  uint RID_FONCTIONS_DE_CAISSE = 213;
        public const  uint RID_FOND_DE_CAISSE = 210;
        public const  uint RID_FOURNISSEURS = 7;
        public const  uint RID_FRAIS_DE_PORT = 12;
        public const  uint RID_GESTION = 197;
        public const  uint RID_GESTION_ARTICLES = 50;
        public const  uint RID_GESTION_BANQUE = 62;
        public const  uint RID_GESTION_BAREMES_DEEE = 251;
        public const  uint RID_GESTION_BL = 118;
        public const  uint RID_GESTION_BONS_DE_RECEPTION = 135;
        public const  uint RID_GESTION_BON_DACHATS = 193;
        public const  uint RID_GESTION_CLIENTS = 34;
        public const  uint RID_GESTION_CODE_REMISE = 80;
        public const  uint RID_GESTION_COMMANDES = 112;
        public const  uint RID_GESTION_COMMANDES_FOURNISSEURS = 131;
        public const  uint RID_GESTION_COMMERCIAUX = 55;
        public const  uint RID_GESTION_CONTACTS = 184;
        public const  uint RID_GESTION_DEB = 95;
        public const  uint RID_GESTION_DEPOT = 282;
        public const  uint RID_GESTION_DES_DOSSIERS = 4;
        public const  uint RID_GESTION_DEVIS = 106;
        public const  uint RID_GESTION_DEVISES = 89;
        public const  uint RID_GESTION_DIVERS = 98;
        public const  uint RID_GESTION_ENTREES = 149;
        public const  uint RID_GESTION_FACTURES = 123;
        public const  uint RID_GESTION_FACTURES_DACHAT = 141;
        public const  uint RID_GESTION_FACTURES_DACOMPTE = 206;
        public const  uint RID_GESTION_FAMILLES_ARTICLES = 68;
        public const  uint RID_GESTION_FAMILLES_CLIENTS = 72;
        public const  uint RID_GESTION_FAMILLES_FOURNISSEURS = 76;
        public const  uint RID_GESTION_FIDELITES_CLIENT = 222;
        public const  uint RID_GESTION_FOURNISSEURS = 42;
        public const  uint RID_GESTION_FRAIS_DE_PORT = 65;
        public const  uint RID_GESTION_GRILLES_DE_TARIFS = 188;
        public const  uint RID_GESTION_INVENTAIRE = 157;
        public const  uint RID_GESTION_LOCALISATIONS = 86;
        public const  uint RID_GESTION_MODE_DE_REGLEMENT = 59;
        public const  uint RID_GESTION_NATURES_DOFFRES = 244;
        public const  uint RID_GESTION_ORDRES_DE_FABRICATION = 202;
        public const  uint RID_GESTION_PROMOTIONS_OU_SOLDES = 176;
        public const  uint RID_GESTION_SORTIES = 152;
        public const  uint RID_GESTION_TEXTES_STANDARDS = 92;
        public const  uint RID_GESTION_TICKETS = 204;
        public const  uint RID_GESTION_UNITES = 83;
        public const  uint RID_GRILLES_DE_TARIFS = 186;
        /// <summary>
        /// RID_GRP_AGENDA at 259 is separate from RID_AGENDA at 178, and the agenda rights for
        /// others take 261 and 266. The name prefix alone does not place these values in one range.
        /// </summary>
        public const  uint RID_GRP_AGENDA = 259;
        public const  uint RID_IMPORTEXPORT_ARTICLES = 53;
        public const  uint RID_IMPORTEXPORT_CLIENTS = 37;
        public const  uint RID_IMPORTEXPORT_FOURNISSEURS = 45;
        public const  uint RID_IMPORT_CODES_POSTAUX = 179;
        public const  uint RID_IMPRESSION_JOURNAUX_ET_HISTORIQUE_ACHATS = 143;
        public const  uint RID_IMPRESSION_JOURNAUX_ET_HISTORIQUE_VENTES = 102;
        public const  uint RID_IMPRESSION_LISTE_DES_PIECES = 101;
        public const  uint RID_IMPRESSION_LISTE_DES_PIECES_ACHATS = 167;
        public const  uint RID_IMPRESSION_PIECES = 100;
        public const  uint RID_IMPRESSION_STATISTIQUES_VENTES = 226;
        public const  uint RID_INTERNET = 29;
        public const  uint RID_INVENTAIRE = 147;
        public const  uint RID_LIVRAISON_GLOBALE_OU_PARTIELLE = 111;
        public const  uint RID_LOCALISATIONS = 18;
        public const  uint RID_MAINTENANCE = 164;
        public const  uint RID_MISE_A_JOURS_DES_TARIFS = 49;
        public const  uint RID_MODE_DE_REGLEMENT = 10;
        public const  uint RID_MODE_FORMATION = 241;
        public const  uint RID_MODIFICATION_AGENDA_AUTRES = 261;
        public const  uint RID_MOUVEMENTS_DE_CAISSE = 211;
        public const  uint RID_NATURES_DOFFRES = 242;
        public const  uint RID_NOUVEAU_DROIT = 196;
        public const  uint RID_NOUVELLE_PIECE_DACHAT = 200;
        public const  uint RID_NOUVELLE_PIECE_DE_STOCK = 201;
        public const  uint RID_NOUVELLE_PIECE_DE_VENTE = 199;
        public const  uint RID_OFFRIR = 216;
        public const  uint RID_OPERATIONS = 27;
        public const  uint RID_OPTIONS_DIMPRESSION = 231;
        public const  uint RID_ORDRES_DE_FABRICATION = 146;
        public const  uint RID_OUTILS = 28;
        public const  uint RID_OUVERTURE_TIROIR = 228;
        public const  uint RID_PARAMETRAGE_ECRAN_DE_VENTES = 227;
        public const  uint RID_PERIPHERIQUES = 190;
        public const  uint RID_PIECES = 23;
        public const  uint RID_PRIX_UNITAIRE = 218;
        public const  uint RID_PROMOTIONS_OU_SOLDES = 174;
        public const  uint RID_PROPRIETES = 3;
        public const  uint RID_QUANTITE = 217;
        public const  uint RID_RACCOURCIS_CLAVIER = 219;
        public const  uint RID_REAPPROVISIONNEMENT = 48;
        public const  uint RID_RECEPTION_GLOBALE_OU_PARTIELLE = 130;
        public const  uint RID_RECHERCHES_ET_TRIS = 247;
        public const  uint RID_REGLEMENTS = 236;
        public const  uint RID_REGLEMENTS_CLIENTS = 31;
        public const  uint RID_REGLEMENTS_FOURNISSEURS = 39;
        public const  uint RID_REGROUPEMENT_DES_TICKETS = 264;
        public const  uint RID_RELATION_CLIENT = 180;
        public const  uint RID_REMISE = 215;
        public const  uint RID_REMISE_EN_BANQUE = 32;
        public const  uint RID_RETOUR_ARTICLE = 229;
        public const  uint RID_SAISIR_LE_PRIX_UNITAIRE = 256;
        public const  uint RID_SORTIES = 145;
        public const  uint RID_STATISTIQUES_ARTICLES = 52;
        public const  uint RID_STATISTIQUES_CLEINTS = 36;
        public const  uint RID_STATISTIQUES_COMMERCIAUX = 57;
        public const  uint RID_STATISTIQUES_FAMILLES_ARTICLES = 70;
        public const  uint RID_STATISTIQUES_FAMILLES_CLIENTS = 74;
        public const  uint RID_STATISTIQUES_FAMILLES_FOURNISSEURS = 78;
        public const  uint RID_STATISTIQUES_FOURNISSEURS = 44;
        public const  uint RID_STOCKS = 26;
        public const  uint RID_SUPPRESION_COMMANDES = 113;
        public const  uint RID_SUPPRESION_DEVISES = 90;
        public const  uint RID_SUPPRESION_FACTURES = 124;
        /// <summary>
        /// RID_SUPPRESSION at 198 sits next to RID_GESTION at 197 and RID_NOUVEAU_DROIT at 196.
        /// RID_SUPPRIMER is a different constant with the value 239, so these two deletion-named
        /// identifiers are not interchangeable.
        /// </summary>
        public const  uint RID_SUPPRESSION = 198;
        public const  uint RID_SUPPRESSION_ARTICLES = 51;
        public const  uint RID_SUPPRESSION_BANQUE = 63;
        public const  uint RID_SUPPRESSION_BAREMES_DEEE = 252;
        public const  uint RID_SUPPRESSION_BL = 119;
        public const  uint RID_SUPPRESSION_BONS_DACHAT = 194;
        public const  uint RID_SUPPRESSION_BONS_DE_RECEPTION = 136;
        public const  uint RID_SUPPRESSION_CLIENTS = 35;
        public const  uint RID_SUPPRESSION_CODE_REMISE = 81;
        public const  uint RID_SUPPRESSION_COMMANDES_FOURNISSEURS = 132;
        public const  uint RID_SUPPRESSION_COMMERCIAUX = 56;
        public const  uint RID_SUPPRESSION_CONTACTS = 185;
        public const  uint RID_SUPPRESSION_DEB = 96;
        public const  uint RID_SUPPRESSION_DEPOT = 283;
        public const  uint RID_SUPPRESSION_DEVIS = 107;
        public const  uint RID_SUPPRESSION_DIVERS = 99;
        public const  uint RID_SUPPRESSION_ENTREES = 150;
        public const  uint RID_SUPPRESSION_FACTURES_DACHAT = 142;
        public const  uint RID_SUPPRESSION_FAMILLES_ARTICLES = 69;
        public const  uint RID_SUPPRESSION_FAMILLES_CLIENTS = 73;
        public const  uint RID_SUPPRESSION_FAMILLES_FOURNISSEURS = 77;
        public const  uint RID_SUPPRESSION_FIDELITES_CLIENT = 223;
        public const  uint RID_SUPPRESSION_FOURNISSEURS = 43;
        public const  uint RID_SUPPRESSION_FRAIS_DE_PORT = 66;
        public const  uint RID_SUPPRESSION_GRILLES_DE_TARIFS = 189;
        public const  uint RID_SUPPRESSION_INVENATIRE = 158;
        public const  uint RID_SUPPRESSION_LOCALISATIONS = 87;
        public const  uint RID_SUPPRESSION_MODE_DE_REGLEMENT = 60;
        public const  uint RID_SUPPRESSION_NATURES_DOFFRES = 245;
        public const  uint RID_SUPPRESSION_ORDRES_DE_FABRICATION = 155;
        public const  uint RID_SUPPRESSION_PROMOTIONS_OU_SOLDES = 177;
        public const  uint RID_SUPPRESSION_SORTIES = 153;
        public const  uint RID_SUPPRESSION_TEXTES_STANDARDS = 93;
        public const  uint RID_SUPPRESSION_TICKETS = 207;
        public const  uint RID_SUPPRESSION_UNITES = 84;
        public const  uint RID_SUPPRIMER = 239;
        public const  uint RID_TABLEAU_DE_BORD = 173;
        public const  uint RID_TEXTES_STANDARDS = 20;
        public const  uint RID_TICKETS_DE_CAISSE = 203;
        public const  uint RID_TRAITEMENT_BL = 117;
        public const  uint RID_TRAITEMENT_BONS_DE_RECEPTION = 134;
        public const  uint RID_TRAITEMENT_COMMANDES = 110;
        public const  uint RID_TRAITEMENT_COMMANDES_FOURNISSEURS = 129;
        public const  uint RID_TRAITEMENT_DEVIS = 105;
        public const  uint RID_TRAITEMENT_FACTURES = 121;
        public const  uint RID_TRAITEMENT_FACTURES_DACHAT = 138;
        public const  uint RID_TRANSFERT_COMPTABLE = 160;
        public const  uint RID_TYPES_DE_MOUVEMENTS_DE_CAISSE = 195;
        public const  uint RID_UNITES = 17;
        public const  uint RID_UTILISATEURS = 166;
        public const  uint RID_VENDEUR = 234;
        public const  uint RID_VENTES = 24;
        public const  uint RID_VENTES_EN_ATTENTE = 230;
        public const  uint RID_VENTE_EN_COMPTE = 235;
        /// <summary>
        /// This constant comes after the name-ordered list instead of taking its alphabetical
        /// place. Its value, 246, still falls inside the range used by that list, between
        /// RID_NATURES_DOFFRES at 242 and RID_RECHERCHES_ET_TRIS at 247.
        /// </summary>
        public const  uint RID_RESTO_ALLOW_SERVEUR_OTHER_TABLE = 246;

        /// <summary>
        /// The constants from here on are grouped by feature and mostly listed by value, starting
        /// at 287. No constant in the class uses 284, 285 or 286, so the largest value above this
        /// block is 283.
        /// </summary>
        public const uint RID_TABLES = 287;
        public const uint RID_CONSULTATION_DES_TABLES = 288;
        /// <summary>
        /// RID_GESTION_TABLES is 254, well below the 287, 288 and 289 used by the other table
        /// rights. A check that assumes all table rights lie between 287 and 289 would therefore
        /// miss this one.
        /// </summary>
        public const uint RID_GESTION_TABLES = 254;
        public const uint RID_SUPPRESSION_TABLES = 289;
        /// <summary>
        /// The kitchen-comment rights take four consecutive values in the order base, consultation,
        /// gestion, suppression: 290, 291, 292 and 293.
        /// </summary>
        public const uint RID_COMMENTAIRES_CUISINE = 290;
        public const uint RID_CONSULTATION_COMMENTAIRES_CUISINE = 291;
        public const uint RID_GESTION_COMMENTAIRES_CUISINE = 292;
        public const uint RID_SUPPRESSION_COMMENTAIRES_CUISINE = 293;
        /// <summary>
        /// Values 294 to 305 each go to a single constant rather than a base, consultation, gestion
        /// and suppression group.
        /// </summary>
        public const uint RID_TICKET_A_IMPRIMER = 294;
        /// <summary>
        /// RID_RESTO_COMMENTAIRES_CUISINE at 295 is a distinct identifier from
        /// RID_COMMENTAIRES_CUISINE at 290 and its consultation, gestion and suppression values. A
        /// check against one does not cover the other.
        /// </summary>
        public const uint RID_RESTO_COMMENTAIRES_CUISINE = 295;
        /// <summary>
        /// The three a-suivre and la-suite constants are consecutive, at 296, 297 and 298. Each has
        /// its own value, so granting one does not grant the others.
        /// </summary>
        public const uint RID_RESTO_A_SUIVRE = 296;
        public const uint RID_RESTO_REIMPRIMER_A_SUIVRE = 297;
        public const uint RID_RESTO_LA_SUITE = 298;
        public const uint RID_RESTO_MENU = 299;
        /// <summary>
        /// The two changer constants, for table and niveau, are adjacent at 300 and 301 but remain
        /// separate identifiers.
        /// </summary>
        public const uint RID_RESTO_CHANGER_TABLE = 300;
        public const uint RID_RESTO_CHANGER_NIVEAU = 301;
        /// <summary>
        /// RID_RESTO_ADDITION at 302, RID_RESTO_NOTE at 303 and RID_RESTO_SAISIR_NOTE_LIBRE at 304
        /// are consecutive, and RID_VALIDATION_TICKET follows at 305.
        /// </summary>
        public const uint RID_RESTO_ADDITION = 302;
        public const uint RID_RESTO_NOTE = 303;
        public const uint RID_RESTO_SAISIR_NOTE_LIBRE = 304;
        public const uint RID_VALIDATION_TICKET = 305;
        /// <summary>
        /// The service-zone rights take 306 to 309, but RID_GESTION_ZONES_DE_SERVICE is 309 and
        /// RID_SUPPRESSION_ZONES_DE_SERVICE is 308. That is the reverse of the
        /// gestion-then-suppression numbering used for tables, kitchen comments and deposits. The
        /// lines are listed by name order within the group, not by value.
        /// </summary>
        public const uint RID_ZONES_DE_SERVICE = 306;
        public const uint RID_CONSULTATION_ZONES_DE_SERVICE = 307;
        public const uint RID_GESTION_ZONES_DE_SERVICE = 309;
        public const uint RID_SUPPRESSION_ZONES_DE_SERVICE = 308;
        /// <summary>
        /// RID_PARAMETRAGE_DU_PLAN_DE_TABLES at 310 is a separate value from all the other table
        /// rights at 254 and 287 to 289.
        /// </summary>
        public const uint RID_PARAMETRAGE_DU_PLAN_DE_TABLES = 310;
        /// <summary>
        /// At 311, this is the largest value in the class. Any value above it is unused by these
        /// constants, but lower values may also be free, for example 284 to 286.
        /// </summary>
        public const uint RID_FICHE_TECHNIQUE = 311;
    }
}
