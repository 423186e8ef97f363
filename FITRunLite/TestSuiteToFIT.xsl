<?xml version="1.0"?>
<!--
  Turns one TestSuite, as RunFIT serializes it, into a FIT page: one table per TestCase, its first
  row the Method (the fixture class), then the TestCol names, then the cells of each TestRow.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html"/>
  <xsl:template match="/TestSuite">
    <html>
      <head><title><xsl:value-of select="Name"/></title></head>
      <body>
        <h1><xsl:value-of select="Name"/></h1>
        <xsl:for-each select="TestCaseList/TestCase">
          <p><xsl:value-of select="Name"/> (<xsl:value-of select="DocRef"/>)</p>
          <table border="1" cellspacing="0">
            <tr><td colspan="{count(TestColList/TestCol)}"><xsl:value-of select="Method"/></td></tr>
            <tr><xsl:for-each select="TestColList/TestCol"><td><xsl:value-of select="Name"/></td></xsl:for-each></tr>
            <xsl:for-each select="TestRowList/TestRow">
              <tr><xsl:for-each select="TestCellList/TestCell"><td><xsl:value-of select="Expected"/></td></xsl:for-each></tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
