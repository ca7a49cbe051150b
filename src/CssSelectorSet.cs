/*
 * The options' CSS selector set is the class NameList: its settings object (GetSettings) and its
 * selector names (GetNames).
 */
global using CssSelectorSet = NameList;
