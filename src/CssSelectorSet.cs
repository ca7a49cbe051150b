/*
 * The options' CSS selector set is the class NameList: its settings object (amsf) and its
 * selector names (tde).
 */
global using CssSelectorSet = NameList;
